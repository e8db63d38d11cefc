// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.ExportJPEGClass): as ExportBMPClass, the picture saved as a JPEG file.
using System.Drawing.Imaging;

namespace ESRI.ArcGIS.Output
{
    public class ExportJPEGClass : ExportBMPClass
    {
        protected override ImageFormat Format { get { return ImageFormat.Jpeg; } }
    }
}
