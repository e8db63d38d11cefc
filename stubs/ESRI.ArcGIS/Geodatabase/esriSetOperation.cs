// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriSetOperation): how two selection sets are combined.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSetOperation
    {
        esriSetUnion = 1,
        esriSetIntersection = 2,
        esriSetDifference = 3,
        esriSetSymDifference = 4
    }
}
