// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriArrowMarkerStyle): the shape of an arrow marker.
namespace ESRI.ArcGIS.Display
{
    public enum esriArrowMarkerStyle
    {
        esriAMSPlain = 0
    }
}
