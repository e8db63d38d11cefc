// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriTextVerticalAlignment): vertical placement of text at its anchor.
namespace ESRI.ArcGIS.Display
{
    public enum esriTextVerticalAlignment
    {
        esriTVATop = 0,
        esriTVACenter = 1,
        esriTVABaseline = 2,
        esriTVABottom = 3,
    }
}
