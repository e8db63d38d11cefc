// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriSimpleLineStyle): dash patterns of a simple line.
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleLineStyle
    {
        esriSLSSolid = 0,
        esriSLSDash = 1,
        esriSLSDot = 2,
        esriSLSDashDot = 3,
        esriSLSDashDotDot = 4,
        esriSLSNull = 5,
        esriSLSInsideFrame = 6,
    }
}
