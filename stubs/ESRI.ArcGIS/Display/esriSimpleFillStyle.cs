// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriSimpleFillStyle): fill patterns of a simple fill.
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleFillStyle
    {
        esriSFSSolid = 0,
        esriSFSNull = 1,
        esriSFSHollow = 1,
        esriSFSHorizontal = 2,
        esriSFSVertical = 3,
        esriSFSForwardDiagonal = 4,
        esriSFSBackwardDiagonal = 5,
        esriSFSCross = 6,
        esriSFSDiagonalCross = 7,
    }
}
