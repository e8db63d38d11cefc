// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriSearchOrder): order of a spatial search.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSearchOrder
    {
        esriSearchOrderSpatial = 0,
        esriSearchOrderAttribute = 1
    }
}
