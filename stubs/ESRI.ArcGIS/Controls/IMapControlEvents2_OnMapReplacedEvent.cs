// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnMapReplacedEvent): arguments of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public class IMapControlEvents2_OnMapReplacedEvent
    {
        public object newMap;
        public IMapControlEvents2_OnMapReplacedEvent(object newMap) { this.newMap = newMap; }
    }
}
