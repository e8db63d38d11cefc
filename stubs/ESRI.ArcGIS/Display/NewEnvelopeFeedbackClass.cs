// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.NewEnvelopeFeedbackClass): the rubber-band rectangle
// from the Start point to the last MoveTo point; Stop gives that envelope.
using System;
using System.Drawing;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public class NewEnvelopeFeedbackClass : INewEnvelopeFeedback, IDisplayFeedback
    {
        private IScreenDisplay m_display;
        private IPoint m_start;
        private IPoint m_current;

        public NewEnvelopeFeedbackClass()
        {
            ISimpleFillSymbol fill = new SimpleFillSymbolClass();
            fill.Style = esriSimpleFillStyle.esriSFSNull;
            Symbol = (ISymbol)fill;
        }

        public IScreenDisplay Display
        {
            get { return m_display; }
            set { m_display = value; }
        }

        public ISymbol Symbol { get; set; }

        public void Start(IPoint Point)
        {
            m_start = Point;
            m_current = Point;
        }

        public void MoveTo(IPoint Point)
        {
            m_current = Point;
            Refresh(0);
        }

        private IEnvelope Current()
        {
            if (m_start == null || m_current == null)
                return null;
            IEnvelope e = new EnvelopeClass();
            e.PutCoords(Math.Min(m_start.X, m_current.X), Math.Min(m_start.Y, m_current.Y), Math.Max(m_start.X, m_current.X), Math.Max(m_start.Y, m_current.Y));
            return e;
        }

        /// <summary>Draws the rectangle on the device context being painted (hDC), else the window again from its last drawing, then the rectangle over it.</summary>
        public void Refresh(int hDC)
        {
            ScreenDisplayClass sd = m_display as ScreenDisplayClass;
            IEnvelope e = Current();
            if (sd == null || e == null || sd.Window == null || !sd.Window.IsHandleCreated)
                return;
            Graphics target = DeviceContexts.Get(hDC); // a paint's device context: drawn on it, else on the window drawn again
            if (target == null)
            {
                sd.Window.Invalidate();
                sd.Window.Update();
            }
            using (Graphics g = target == null ? sd.Window.CreateGraphics() : null)
                GeometryPainter.Paint(target ?? g, sd.DisplayTransformation, e, Symbol);
        }

        public IEnvelope Stop()
        {
            IEnvelope e = Current();
            m_start = null;
            m_current = null;
            ScreenDisplayClass sd = m_display as ScreenDisplayClass;
            if (sd != null && sd.Window != null)
                sd.Window.Invalidate();
            return e;
        }
    }
}
