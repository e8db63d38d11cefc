// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriGradientFillStyle): kinds of gradient fill.
namespace ESRI.ArcGIS.Display
{
    public enum esriGradientFillStyle
    {
        esriGFSLinear = 0,
        esriGFSRectangular = 1,
        esriGFSCircular = 2,
        esriGFSBuffered = 3,
    }
}
