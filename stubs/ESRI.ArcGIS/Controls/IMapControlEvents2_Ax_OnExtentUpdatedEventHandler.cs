// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.IMapControlEvents2_Ax_OnExtentUpdatedEventHandler): handler of the map control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public delegate void IMapControlEvents2_Ax_OnExtentUpdatedEventHandler(object sender, IMapControlEvents2_OnExtentUpdatedEvent e);
}
