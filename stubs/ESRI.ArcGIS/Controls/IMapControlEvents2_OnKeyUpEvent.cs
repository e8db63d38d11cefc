// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnKeyUpEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnKeyUpEvent
    {
        public int keyCode, shift;
        public IMapControlEvents2_OnKeyUpEvent(int keyCode, int shift) { this.keyCode = keyCode; this.shift = shift; }
    }
}
