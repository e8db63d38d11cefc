// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.INewLineFeedback / NewLineFeedbackClass): the rubber-band
// line of a sketch: Start and AddPoint fix its vertices, MoveTo the loose end; Stop gives the polyline.
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface INewLineFeedback : IDisplayFeedback
    {
        void Start(IPoint Point);
        void AddPoint(IPoint Point);
        IPolyline Stop();
    }

    public class NewLineFeedbackClass : INewLineFeedback, NewLineFeedback
    {
        internal readonly List<IPoint> m_points = new List<IPoint>();
        internal IPoint m_current;

        public NewLineFeedbackClass()
        {
            Symbol = (ISymbol)new SimpleLineSymbolClass();
        }

        public IScreenDisplay Display { get; set; }
        public ISymbol Symbol { get; set; }

        public void Start(IPoint Point)
        {
            m_points.Clear();
            m_points.Add(Point);
            m_current = null;
        }

        public void AddPoint(IPoint Point)
        {
            m_points.Add(Point);
            m_current = null;
        }

        public void MoveTo(IPoint Point)
        {
            m_current = Point;
            Refresh(0);
        }

        /// <summary>The fixed vertices, then the loose end, as a new geometry (the loose end only while sketching).</summary>
        internal IPointCollection Shape(IPointCollection shape, bool loose)
        {
            object missing = System.Type.Missing;
            foreach (IPoint p in m_points)
                shape.AddPoint(((IClone)p).Clone() as IPoint, ref missing, ref missing);
            if (loose && m_current != null)
                shape.AddPoint(((IClone)m_current).Clone() as IPoint, ref missing, ref missing);
            return shape;
        }

        /// <summary>Draws the sketch on the device context being painted (hDC), else the window again from its last drawing, then the sketch over it.</summary>
        public void Refresh(int hDC)
        {
            ScreenDisplayClass sd = Display as ScreenDisplayClass;
            if (sd == null || m_points.Count == 0 || sd.Window == null || !sd.Window.IsHandleCreated)
                return;
            Graphics target = DeviceContexts.Get(hDC); // a paint's device context: drawn on it, else on the window drawn again
            if (target == null)
            {
                sd.Window.Invalidate();
                sd.Window.Update();
            }
            using (Graphics g = target == null ? sd.Window.CreateGraphics() : null)
                GeometryPainter.Paint(target ?? g, sd.DisplayTransformation, (IGeometry)Shape(new PolylineClass(), true), Symbol);
        }

        public IPolyline Stop()
        {
            IPolyline line = m_points.Count == 0 ? null : (IPolyline)Shape(new PolylineClass(), false);
            m_points.Clear();
            m_current = null;
            ScreenDisplayClass sd = Display as ScreenDisplayClass;
            if (sd != null && sd.Window != null)
                sd.Window.Invalidate();
            return line;
        }
    }
}
