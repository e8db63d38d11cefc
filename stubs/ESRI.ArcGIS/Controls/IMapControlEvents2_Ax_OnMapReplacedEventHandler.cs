// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnMapReplacedEventHandler): handler of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public delegate void IMapControlEvents2_Ax_OnMapReplacedEventHandler(object sender, IMapControlEvents2_OnMapReplacedEvent e);
}
