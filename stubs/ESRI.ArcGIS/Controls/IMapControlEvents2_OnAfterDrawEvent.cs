// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnAfterDrawEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnAfterDrawEvent
    {
        public object display;
        public int viewDrawPhase;
        public IMapControlEvents2_OnAfterDrawEvent(object display, int viewDrawPhase) { this.display = display; this.viewDrawPhase = viewDrawPhase; }
    }
}
