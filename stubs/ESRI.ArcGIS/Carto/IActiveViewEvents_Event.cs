// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveViewEvents_Event): the events of a view (no event is attached by the callers).
namespace ESRI.ArcGIS.Carto
{
    public interface IActiveViewEvents_Event
    {
    }
}
