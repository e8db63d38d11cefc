// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnKeyUpEventHandler): handler of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public delegate void IMapControlEvents2_OnKeyUpEventHandler(int keyCode, int shift);
}
