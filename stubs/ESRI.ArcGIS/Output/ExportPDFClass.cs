// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.ExportPDFClass): as ExportBMPClass, the picture written as a one-page PDF
// file holding it as a JPEG image, the page sized from PixelBounds at Resolution.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace ESRI.ArcGIS.Output
{
    public class ExportPDFClass : ExportBMPClass, IExport
    {
        protected override ImageFormat Format { get { return ImageFormat.Jpeg; } }

        /// <summary>
        /// This hides the base method rather than overriding it. Calls through IExport reach it
        /// because the class lists IExport again, but a call through an ExportBMPClass reference
        /// writes only JPEG bytes.
        /// </summary>
        public new void FinishExporting()
        {
            base.FinishExporting();
            if (!File.Exists(ExportFileName))
                return;
            byte[] jpeg = File.ReadAllBytes(ExportFileName);
            int w = 1, h = 1;
            if (PixelBounds != null)
            {
                w = Math.Max(1, (int)Math.Round(PixelBounds.XMax - PixelBounds.XMin));
                h = Math.Max(1, (int)Math.Round(PixelBounds.YMax - PixelBounds.YMin));
            }
            // This gives points per pixel: at 96 dpi a 960-pixel width becomes 960 × 0.75 = 720
            // points, a 10-inch page.
            double scale = 72.0 / (Resolution > 0 ? Resolution : 96);
            string pw = (w * scale).ToString("0.##", CultureInfo.InvariantCulture), ph = (h * scale).ToString("0.##", CultureInfo.InvariantCulture);
            string content = "q " + pw + " 0 0 " + ph + " 0 0 cm /Im0 Do Q";
            using (MemoryStream pdf = new MemoryStream())
            {
                List<long> offsets = new List<long>();
                Action<string> write = t => { byte[] b = Encoding.ASCII.GetBytes(t); pdf.Write(b, 0, b.Length); };
                write("%PDF-1.4\n");
                offsets.Add(pdf.Position); write("1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
                offsets.Add(pdf.Position); write("2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n");
                offsets.Add(pdf.Position); write("3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 " + pw + " " + ph + "] /Resources << /XObject << /Im0 4 0 R >> >> /Contents 5 0 R >> endobj\n");
                offsets.Add(pdf.Position); write("4 0 obj << /Type /XObject /Subtype /Image /Width " + w + " /Height " + h + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >> stream\n");
                pdf.Write(jpeg, 0, jpeg.Length);
                write("\nendstream endobj\n");
                offsets.Add(pdf.Position); write("5 0 obj << /Length " + content.Length + " >> stream\n" + content + "\nendstream endobj\n");
                long xref = pdf.Position;
                write("xref\n0 6\n0000000000 65535 f \n");
                foreach (long o in offsets)
                    write(o.ToString("0000000000") + " 00000 n \n");
                write("trailer << /Size 6 /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(ExportFileName, pdf.ToArray());
            }
        }
    }
}
