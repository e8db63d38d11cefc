// Stand-in for DevExpress (DevExpress.XtraGrid.GridLevelNode): a node of a grid's level tree (the detail levels,
// each named by the data relation that leads to it); the stand-in grid keeps the tree and shows the top level.
namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        private readonly GridLevelNodeCollection nodes = new GridLevelNodeCollection();
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get { return nodes; } }
    }
}
