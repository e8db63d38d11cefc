// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.EmfPrinterClass): the page is drawn on a bitmap at the
// printer's resolution and sent to the paper's printer through System.Drawing.Printing.PrintDocument.
using System;
using System.Drawing;
using System.Drawing.Printing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Output
{
    public class EmfPrinterClass : IEmfPrinter
    {
        private Bitmap m_page;
        private Graphics m_graphics;
        private int m_hDC;

        public EmfPrinterClass()
        {
            Paper = new PaperClass();
        }

        public IPaper Paper { get; set; }

        public short Resolution
        {
            get
            {
                PrinterSettings ps = Settings();
                int dpi = ps.DefaultPageSettings.PrinterResolution.X;
                return (short)(dpi > 0 ? dpi : 300);
            }
        }

        private PrinterSettings Settings()
        {
            PrinterSettings ps = new PrinterSettings();
            if (Paper != null && !string.IsNullOrEmpty(Paper.PrinterName))
                ps.PrinterName = Paper.PrinterName;
            return ps;
        }

        /// <summary>
        /// hDcPrinter is ignored, and the returned handle draws onto the page bitmap, whereas
        /// ArcGIS's EmfPrinter draws through the printer device context it is given.
        /// </summary>
        public int StartPrinting(IEnvelope pixelBounds, int hDcPrinter)
        {
            int w = Math.Max(1, (int)Math.Round(pixelBounds.XMax - pixelBounds.XMin));
            int h = Math.Max(1, (int)Math.Round(pixelBounds.YMax - pixelBounds.YMin));
            m_page = new Bitmap(w, h);
            m_page.SetResolution(Resolution, Resolution);
            m_graphics = Graphics.FromImage(m_page);
            m_graphics.Clear(Color.White);
            m_hDC = DeviceContexts.Register(m_graphics);
            return m_hDC;
        }

        public void FinishPrinting()
        {
            if (m_page == null)
                return;
            DeviceContexts.Release(m_hDC);
            m_graphics.Dispose();
            PrintDocument doc = new PrintDocument();
            doc.PrinterSettings = Settings();
            doc.DefaultPageSettings.Landscape = Paper != null && Paper.Orientation == 2;
            Bitmap page = m_page;
            doc.PrintPage += (s, e) =>
            {
                e.Graphics.DrawImage(page, e.PageBounds);
                e.HasMorePages = false;
            };
            doc.Print();
            page.Dispose();
            m_page = null;
        }
    }
}
