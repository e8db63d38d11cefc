// Stand-in for DevExpress (DevExpress.XtraGrid.GridLevelNodeCollection): the child nodes of a grid level node.
using System.Collections.ObjectModel;
namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode node in nodes) Add(node);
        }
    }
}
