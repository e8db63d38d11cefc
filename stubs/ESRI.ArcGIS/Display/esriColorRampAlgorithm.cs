// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriColorRampAlgorithm): how a ramp interpolates between its end colours.
namespace ESRI.ArcGIS.Display
{
    public enum esriColorRampAlgorithm
    {
        esriHSVAlgorithm = 0,
        esriCIELabAlgorithm = 1,
        esriLabLChAlgorithm = 2,
    }
}
