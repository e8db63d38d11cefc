// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IPictureElement / PngPictureElementClass): a picture read
// from a file, drawn stretched over the element's envelope.
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface IPictureElement
    {
        void ImportPictureFromFile(string Path);
    }

    public class PngPictureElementClass : ElementBase, IPictureElement
    {
        private Image m_picture;

        public void ImportPictureFromFile(string Path)
        {
            using (Image img = Image.FromFile(Path))
                m_picture = new Bitmap(img);
        }

        protected override ISymbol DrawSymbol
        {
            get { return null; }
        }

        public override void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            Graphics g = Display == null ? null : DeviceContexts.Get(Display.hDC);
            if (g == null || m_picture == null || Geometry == null || Geometry.IsEmpty)
                return;
            IEnvelope e = Geometry.Envelope;
            IPoint ul = new PointClass(), lr = new PointClass();
            ul.PutCoords(e.XMin, e.YMax);
            lr.PutCoords(e.XMax, e.YMin);
            int x1, y1, x2, y2;
            Display.DisplayTransformation.FromMapPoint(ul, out x1, out y1);
            Display.DisplayTransformation.FromMapPoint(lr, out x2, out y2);
            g.DrawImage(m_picture, new Rectangle(x1, y1, x2 - x1, y2 - y1));
        }
    }
}
