// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_OnDoubleClickEventHandler): handler of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public delegate void IMapControlEvents2_OnDoubleClickEventHandler(int button, int shift, int X, int Y, double mapX, double mapY);
}
