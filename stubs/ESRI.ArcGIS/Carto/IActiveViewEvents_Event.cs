// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IActiveViewEvents_Event): the events of a view (the map raises AfterDraw once its control has drawn it).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IActiveViewEvents_Event
    {
        event IActiveViewEvents_AfterDrawEventHandler AfterDraw;
    }
}
