// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.esriSelectionResultEnum): how a new selection combines with the old.
namespace ESRI.ArcGIS.Carto
{
    public enum esriSelectionResultEnum
    {
        esriSelectionResultNew = 0,
        esriSelectionResultAdd = 1,
        esriSelectionResultSubtract = 2,
        esriSelectionResultAnd = 3,
        esriSelectionResultXOR = 4
    }
}
