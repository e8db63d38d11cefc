// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriScreenCache): special cache ids of a screen display.
namespace ESRI.ArcGIS.Display
{
    public enum esriScreenCache
    {
        esriNoScreenCache = -1,
        esriAllScreenCaches = -2,
        esriScreenRecording = -3
    }
}
