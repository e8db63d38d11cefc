// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.esriViewDrawPhase): the parts of a view to draw again.
namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase
    {
        esriViewNone = 0,
        esriViewBackground = 1,
        esriViewGeography = 2,
        esriViewGeoSelection = 4,
        esriViewGraphics = 8,
        esriViewGraphicSelection = 16,
        esriViewForeground = 32,
        esriViewAll = 255
    }
}
