// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.INewPolygonFeedback / NewPolygonFeedbackClass): the
// rubber-band polygon of a sketch: Start and AddPoint fix its vertices, MoveTo the loose one; Stop gives
// the closed polygon.
using System.Drawing;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// Only Start, AddPoint and Stop here; ArcGIS's INewPolygonFeedback also has a constraint and a
    /// line type for the next segment.
    /// </summary>
    public interface INewPolygonFeedback : IDisplayFeedback
    {
        void Start(IPoint Point);
        void AddPoint(IPoint Point);
        IPolygon Stop();
    }

    public class NewPolygonFeedbackClass : INewPolygonFeedback
    {
        private readonly NewLineFeedbackClass m_line = new NewLineFeedbackClass();

        public NewPolygonFeedbackClass()
        {
            Symbol = (ISymbol)new SimpleLineSymbolClass();
        }

        public IScreenDisplay Display { get; set; }
        public ISymbol Symbol { get; set; }

        public void Start(IPoint Point)
        {
            m_line.Start(Point);
        }

        public void AddPoint(IPoint Point)
        {
            m_line.AddPoint(Point);
        }

        public void MoveTo(IPoint Point)
        {
            m_line.m_current = Point;
            Refresh(0);
        }

        public void Refresh(int hDC)
        {
            ScreenDisplayClass sd = Display as ScreenDisplayClass;
            if (sd == null || m_line.m_points.Count == 0 || sd.Window == null || !sd.Window.IsHandleCreated)
                return;
            Graphics target = DeviceContexts.Get(hDC); // a paint's device context: drawn on it, else on the window drawn again
            if (target == null)
            {
                sd.Window.Invalidate();
                sd.Window.Update();
            }
            IPolygon ring = (IPolygon)m_line.Shape(new PolygonClass(), true);
            ring.Close();
            using (Graphics g = target == null ? sd.Window.CreateGraphics() : null)
                GeometryPainter.Paint(target ?? g, sd.DisplayTransformation, ring, Symbol);
        }

        public IPolygon Stop()
        {
            IPolygon polygon = null;
            if (m_line.m_points.Count > 0)
            {
                polygon = (IPolygon)m_line.Shape(new PolygonClass(), false);
                polygon.Close();
            }
            m_line.m_points.Clear();
            m_line.m_current = null;
            ScreenDisplayClass sd = Display as ScreenDisplayClass;
            if (sd != null && sd.Window != null)
                sd.Window.Invalidate();
            return polygon;
        }
    }
}
