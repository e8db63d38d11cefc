// Stand-in for Steema TeeChart (Steema.TeeChart.Export.JPEGFormat): saves the chart as drawn on screen to a JPEG file.
using System.Drawing;
using System.Drawing.Imaging;

namespace Steema.TeeChart.Export
{
    public static class JPEGFormat
    {
        public static void SaveToFile(Chart chart, string fileName)
        {
            TChart c = chart.Control;
            int w = c.Width > 0 ? c.Width : 400, h = c.Height > 0 ? c.Height : 300;
            using (Bitmap bmp = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    c.Draw(g, new Rectangle(0, 0, w, h));
                bmp.Save(fileName, ImageFormat.Jpeg);
            }
        }
    }
}
