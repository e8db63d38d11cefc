// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriSelectionOption): what a selection takes.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSelectionOption
    {
        esriSelectionOptionNormal = 1,
        esriSelectionOptionOnlyOne = 2,
        esriSelectionOptionEmpty = 3
    }
}
