// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.ExportBMPClass): a bitmap of PixelBounds' size is drawn on through the
// handle StartExporting returns (see Display/DeviceContexts.cs) and saved to ExportFileName by FinishExporting.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    public class ExportBMPClass : IExport
    {
        private Bitmap m_bitmap;
        private Graphics m_graphics;
        private int m_hDC;

        public ExportBMPClass()
        {
            Resolution = 96;
        }

        public string ExportFileName { get; set; }
        public double Resolution { get; set; }
        public IEnvelope PixelBounds { get; set; }

        protected virtual ImageFormat Format { get { return ImageFormat.Bmp; } }

        public int StartExporting()
        {
            Cleanup();
            int w = 1, h = 1;
            if (PixelBounds != null)
            {
                w = Math.Max(1, (int)Math.Round(PixelBounds.XMax - PixelBounds.XMin));
                h = Math.Max(1, (int)Math.Round(PixelBounds.YMax - PixelBounds.YMin));
            }
            m_bitmap = new Bitmap(w, h);
            m_bitmap.SetResolution((float)Resolution, (float)Resolution);
            m_graphics = Graphics.FromImage(m_bitmap);
            m_graphics.Clear(Color.White);
            m_hDC = DeviceContexts.Register(m_graphics);
            return m_hDC;
        }

        public void FinishExporting()
        {
            if (m_bitmap == null)
                return;
            m_graphics.Flush();
            using (System.IO.FileStream file = System.IO.File.Create(ExportFileName)) // through System.IO, which maps a Windows path under Mono (MONO_IOMAP); GDI+ takes it literally
                m_bitmap.Save(file, Format);
        }

        public void Cleanup()
        {
            if (m_hDC != 0) DeviceContexts.Release(m_hDC);
            m_hDC = 0;
            if (m_graphics != null) m_graphics.Dispose();
            m_graphics = null;
            if (m_bitmap != null) m_bitmap.Dispose();
            m_bitmap = null;
        }
    }
}
