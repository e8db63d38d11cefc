// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriTextHorizontalAlignment): horizontal placement of text at its anchor.
namespace ESRI.ArcGIS.Display
{
    public enum esriTextHorizontalAlignment
    {
        esriTHALeft = 0,
        esriTHACenter = 1,
        esriTHARight = 2,
        esriTHAFull = 3,
    }
}
