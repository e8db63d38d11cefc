// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.IPrinter): a printer: StartPrinting gives a device context
// (see Display/DeviceContexts.cs) of the page's pixel size to draw on, FinishPrinting prints the drawn page.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    public interface IPrinter
    {
        IPaper Paper { get; set; }
        short Resolution { get; }
        int StartPrinting(IEnvelope pixelBounds, int hDcPrinter);
        void FinishPrinting();
    }
}
