// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnKeyDownEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnKeyDownEvent
    {
        public int keyCode, shift;
        public IMapControlEvents2_OnKeyDownEvent(int keyCode, int shift) { this.keyCode = keyCode; this.shift = shift; }
    }
}
