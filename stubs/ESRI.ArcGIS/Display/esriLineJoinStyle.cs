// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriLineJoinStyle): how line corners are drawn.
namespace ESRI.ArcGIS.Display
{
    public enum esriLineJoinStyle
    {
        esriLJSMitre = 0,
        esriLJSRound = 1,
        esriLJSBevel = 2
    }
}
