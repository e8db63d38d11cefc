// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.ISymbologyControlEvents_Ax_OnItemSelectedEventHandler): handler of the symbology control event of that name.
namespace ESRI.ArcGIS.Controls
{
    public delegate void ISymbologyControlEvents_Ax_OnItemSelectedEventHandler(object sender, ISymbologyControlEvents_OnItemSelectedEvent e);
}
