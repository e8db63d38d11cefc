// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.esriRectanglePosition): a side of a rectangle.
namespace ESRI.ArcGIS.Carto
{
    public enum esriRectanglePosition
    {
        esriTopSide = 1,
        esriLeftSide = 2,
        esriBottomSide = 4,
        esriRightSide = 8,
        esriTop = 1,
        esriLeft = 2,
        esriBottom = 4,
        esriRight = 8
    }
}
