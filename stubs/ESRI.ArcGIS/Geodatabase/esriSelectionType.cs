// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriSelectionType): how a selection set keeps its rows.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSelectionType
    {
        esriSelectionTypeIDSet = 1,
        esriSelectionTypeSnapshot = 2,
        esriSelectionTypeHybrid = 3
    }
}
