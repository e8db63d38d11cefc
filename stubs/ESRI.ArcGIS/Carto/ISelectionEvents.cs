// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ISelectionEvents): announces that the map's selection changed.
namespace ESRI.ArcGIS.Carto
{
    public interface ISelectionEvents
    {
        void SelectionChanged();
    }
}
