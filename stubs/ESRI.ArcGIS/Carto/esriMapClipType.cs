// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.esriMapClipType): kinds of map clip.
namespace ESRI.ArcGIS.Carto
{
    public enum esriMapClipType
    {
        esriMapClipNone = 0,
        esriMapClipShape = 1,
        esriMapClipPageSize = 2
    }
}
