// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_Event): the events of the map control object, raised with the AxMapControl's own.
namespace ESRI.ArcGIS.Controls
{
    /// <summary>The events of the map control object, raised with the AxMapControl's own.</summary>
    public interface IMapControlEvents2_Event
    {
        event IMapControlEvents2_OnMouseDownEventHandler OnMouseDown;
        event IMapControlEvents2_OnMouseMoveEventHandler OnMouseMove;
        event IMapControlEvents2_OnMouseUpEventHandler OnMouseUp;
        event IMapControlEvents2_OnDoubleClickEventHandler OnDoubleClick;
        event IMapControlEvents2_OnKeyDownEventHandler OnKeyDown;
        event IMapControlEvents2_OnKeyUpEventHandler OnKeyUp;
        event IMapControlEvents2_OnExtentUpdatedEventHandler OnExtentUpdated;
        event IMapControlEvents2_OnFullExtentUpdatedEventHandler OnFullExtentUpdated;
        event IMapControlEvents2_OnMapReplacedEventHandler OnMapReplaced;
        event IMapControlEvents2_OnAfterDrawEventHandler OnAfterDraw;
        event IMapControlEvents2_OnSelectionChangedEventHandler OnSelectionChanged;
    }
}
