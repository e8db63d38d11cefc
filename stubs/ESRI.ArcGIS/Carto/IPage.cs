// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IPage / PageClass): a printed page: GetDeviceBounds gives the
// printer paper's size in device pixels at the given resolution.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;

namespace ESRI.ArcGIS.Carto
{
    public interface IPage
    {
        void GetDeviceBounds(IPrinter printer, short currentPage, double overlapPercent, short resolution, IEnvelope deviceBounds);
    }

    public class PageClass : IPage
    {
        public void GetDeviceBounds(IPrinter printer, short currentPage, double overlapPercent, short resolution, IEnvelope deviceBounds)
        {
            double w = 8.5, h = 11;
            PaperClass paper = printer.Paper as PaperClass;
            if (paper != null)
                paper.GetSize(out w, out h);
            deviceBounds.PutCoords(0, 0, w * resolution, h * resolution);
        }
    }
}
