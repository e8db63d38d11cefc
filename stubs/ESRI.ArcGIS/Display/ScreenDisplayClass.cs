// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ScreenDisplayClass): the display of a window: draws on
// the window (or on the device context given to StartDrawing) through its display transformation;
// Invalidate asks the window to draw its view again.
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public class ScreenDisplayClass : IScreenDisplay, IDisplay
    {
        private IDisplayTransformation m_transformation = new DisplayTransformationClass();
        private ISymbol m_symbol;
        private int m_hDC;
        private bool m_ownsGraphics;
        private IPoint m_panStart;
        private IEnvelope m_panBounds;

        /// <summary>The window this display draws on, when it has one.</summary>
        internal Control Window { get; set; }

        /// <summary>Raised by Invalidate: the window's view must be drawn again.</summary>
        internal event EventHandler Invalidated;

        /// <summary>The anchor point last moved on this display, drawn on its window till the next Invalidate.</summary>
        internal AnchorPointClass Anchor { get; set; }

        public IDisplayTransformation DisplayTransformation
        {
            get { return m_transformation; }
            set { m_transformation = value; }
        }

        public int hWnd
        {
            get { return Window != null && Window.IsHandleCreated ? Window.Handle.ToInt32() : 0; }
        }

        /// <summary>The device context being drawn on, 0 when not drawing.</summary>
        public int hDC
        {
            get { return m_hDC; }
        }

        public void StartDrawing(int hDC, short cacheID)
        {
            if (m_hDC != 0)
                FinishDrawing();
            if (hDC != 0 && DeviceContexts.Get(hDC) != null)
            {
                m_hDC = hDC;
                m_ownsGraphics = false;
                return;
            }
            if (Window != null && Window.IsHandleCreated)
            {
                m_hDC = DeviceContexts.Register(Window.CreateGraphics());
                m_ownsGraphics = true;
            }
        }

        /// <summary>Starts drawing on a given Graphics (the window's paint or an output image).</summary>
        internal void StartDrawing(Graphics g)
        {
            if (m_hDC != 0)
                FinishDrawing();
            m_hDC = DeviceContexts.Register(g);
            m_ownsGraphics = false;
        }

        public void FinishDrawing()
        {
            if (m_hDC == 0)
                return;
            Graphics g = DeviceContexts.Get(m_hDC);
            DeviceContexts.Release(m_hDC);
            if (m_ownsGraphics && g != null)
                g.Dispose();
            m_hDC = 0;
            m_ownsGraphics = false;
        }

        public void SetSymbol(ISymbol sym)
        {
            m_symbol = sym;
        }

        private void Draw(IGeometry geom, ISymbol fallback)
        {
            Graphics g = DeviceContexts.Get(m_hDC);
            if (g == null || geom == null)
                return;
            if (m_symbol != null && !(m_symbol is SymbolBase))
            {
                DrawForeign(g, geom, m_symbol);
                return;
            }
            GeometryPainter.Paint(g, m_transformation, geom, m_symbol ?? fallback);
        }

        /// <summary>
        /// A symbol of the code's own (not one of the stand-in's) draws itself through SetupDC/Draw/ResetDC
        /// on a device context of its own, an overlay of the device frame (it may dispose the Graphics it
        /// gets for it), which is then drawn on the display.
        /// </summary>
        private void DrawForeign(Graphics g, IGeometry geom, ISymbol sym)
        {
            ESRI.ArcGIS.esriSystem.tagRECT f = m_transformation.DeviceFrame;
            using (Bitmap overlay = new Bitmap(Math.Max(1, f.right - f.left), Math.Max(1, f.bottom - f.top)))
            {
                Graphics og = Graphics.FromImage(overlay);
                int h = DeviceContexts.Register(og);
                try
                {
                    sym.SetupDC(h, m_transformation);
                    sym.Draw(geom);
                    sym.ResetDC();
                }
                finally
                {
                    DeviceContexts.Release(h);
                    og.Dispose();
                }
                g.DrawImageUnscaled(overlay, f.left, f.top);
            }
        }

        public void DrawPoint(IGeometry Point) { Draw(Point, new SimpleMarkerSymbolClass()); }
        public void DrawMultipoint(IGeometry multipoint) { Draw(multipoint, new SimpleMarkerSymbolClass()); }
        public void DrawPolyline(IGeometry polyline) { Draw(polyline, new SimpleLineSymbolClass()); }
        public void DrawPolygon(IGeometry polygon) { Draw(polygon, new SimpleFillSymbolClass()); }
        public void DrawRectangle(IEnvelope rectangle) { Draw(rectangle, new SimpleFillSymbolClass()); }

        public void DrawText(IGeometry shape, string Text)
        {
            Graphics g = DeviceContexts.Get(m_hDC);
            if (g == null || shape == null)
                return;
            ITextSymbol ts = m_symbol as ITextSymbol ?? new TextSymbolClass();
            IEnvelope e = shape.Envelope;
            GeometryPainter.DrawText(g, m_transformation, ts, (e.XMin + e.XMax) / 2, (e.YMin + e.YMax) / 2, Text);
        }

        public void Invalidate(IEnvelope rect, bool erase, short cacheID)
        {
            Anchor = null;
            if (Invalidated != null)
                Invalidated(this, EventArgs.Empty);
            if (Window != null)
                Window.Invalidate();
        }

        public void UpdateWindow()
        {
            if (Window != null)
                Window.Update();
        }

        public void RefreshCaches()
        {
            Invalidate(null, true, (short)esriScreenCache.esriAllScreenCaches);
        }

        /// <summary>The device context of a cache: the one being drawn on (the stand-in keeps no separate caches), 0 when not drawing.</summary>
        public int get_CacheMemDC(short index)
        {
            return m_hDC;
        }

        public void StartRecording()
        {
        }

        public void StopRecording()
        {
        }

        public void PanStart(IPoint mousePt)
        {
            m_panStart = mousePt;
            m_panBounds = m_transformation.VisibleBounds;
        }

        public void PanMoveTo(IPoint mousePt)
        {
            if (m_panStart == null || m_panBounds == null)
                return;
            IEnvelope e = new EnvelopeClass();
            double dx = m_panStart.X - mousePt.X, dy = m_panStart.Y - mousePt.Y;
            e.PutCoords(m_panBounds.XMin + dx, m_panBounds.YMin + dy, m_panBounds.XMax + dx, m_panBounds.YMax + dy);
            m_transformation.VisibleBounds = e;
            Invalidate(null, true, (short)esriScreenCache.esriAllScreenCaches);
        }

        public IEnvelope PanStop()
        {
            m_panStart = null;
            m_panBounds = null;
            return m_transformation.VisibleBounds;
        }
    }
}
