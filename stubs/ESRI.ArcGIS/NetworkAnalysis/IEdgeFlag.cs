// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.IEdgeFlag): a flag on an edge.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface IEdgeFlag : INetFlag
    {
    }
}
