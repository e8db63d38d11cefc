// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.IExport): an exporter that gives a device context to draw on
// (StartExporting) and writes the drawn picture to ExportFileName (FinishExporting).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    public interface IExport
    {
        string ExportFileName { get; set; }
        double Resolution { get; set; }
        /// <summary>The picture's pixel rectangle (XMin/YMin to XMax/YMax).</summary>
        IEnvelope PixelBounds { get; set; }
        int StartExporting();
        void FinishExporting();
        void Cleanup();
    }
}
