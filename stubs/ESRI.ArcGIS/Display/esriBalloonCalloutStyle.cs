// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriBalloonCalloutStyle): the outline of a balloon callout.
namespace ESRI.ArcGIS.Display
{
    public enum esriBalloonCalloutStyle
    {
        esriBCSRectangle = 0,
        esriBCSRoundedRectangle = 1,
        esriBCSOval = 2
    }
}
