// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.esriFlowElements): which elements a trace returns.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public enum esriFlowElements
    {
        esriFEJunctions = 0,
        esriFEEdges = 1,
        esriFEJunctionsAndEdges = 2
    }
}
