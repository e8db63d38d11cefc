// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.EdgeFlagClass): a flag on an edge.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class EdgeFlagClass : IEdgeFlag, INetFlag
    {
        public int UserClassID { get; set; }
        public int UserID { get; set; }
        public int UserSubID { get; set; }
    }
}
