// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriSimpleMarkerStyle): shapes of a simple marker.
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0,
        esriSMSSquare = 1,
        esriSMSCross = 2,
        esriSMSX = 3,
        esriSMSDiamond = 4,
    }
}
