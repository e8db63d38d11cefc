// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriLineCapStyle): how line ends are drawn.
namespace ESRI.ArcGIS.Display
{
    public enum esriLineCapStyle
    {
        esriLCSButt = 0,
        esriLCSRound = 1,
        esriLCSSquare = 2
    }
}
