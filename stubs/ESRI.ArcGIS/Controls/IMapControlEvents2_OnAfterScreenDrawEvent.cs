// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnAfterScreenDrawEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnAfterScreenDrawEvent
    {
        public int hdc;
        public IMapControlEvents2_OnAfterScreenDrawEvent(int hdc) { this.hdc = hdc; }
    }
}
