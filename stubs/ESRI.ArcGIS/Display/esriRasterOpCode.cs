// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.esriRasterOpCode): how a symbol's pen combines with the screen (Win32 binary raster operations).
namespace ESRI.ArcGIS.Display
{
    public enum esriRasterOpCode
    {
        esriROPBlack = 1,
        esriROPNotMergePen = 2,
        esriROPMaskNotPen = 3,
        esriROPNotCopyPen = 4,
        esriROPMaskPenNot = 5,
        esriROPNot = 6,
        esriROPXOrPen = 7,
        esriROPNotMaskPen = 8,
        esriROPMaskPen = 9,
        esriROPNotXOrPen = 10,
        esriROPNop = 11,
        esriROPMergeNotPen = 12,
        esriROPCopyPen = 13,
        esriROPMergePenNot = 14,
        esriROPMergePen = 15,
        esriROPWhite = 16,
    }
}
