// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.esriShortestPathObjFn): what a shortest path minimises.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public enum esriShortestPathObjFn
    {
        esriSPObjFnMinMax = 0,
        esriSPObjFnMinSum = 1
    }
}
