// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.PageLayoutClass): a page layout: a view of its focus map
// and its own graphics (the page's elements). Its display shows the whole page, in page units; it draws
// the focus map in its frame on the page, then the page's elements.
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class PageLayoutClass : GraphicsList, IPageLayout, IPageLayout3, IActiveView, IMxdContents
    {
        private readonly ScreenDisplayClass m_display = new ScreenDisplayClass();
        private IMap m_focusMap = new MapClass();

        /// <summary>The page: A4 upright in centimetres (the units the code lays its page elements out in: 005's
        /// legend takes 24-point text as 0.855 high); its map frame is the page less 1 cm on each side.</summary>
        private readonly IEnvelope m_page = new EnvelopeClass();

        public PageLayoutClass()
        {
            m_page.PutCoords(0, 0, 21, 29.7);
            m_display.DisplayTransformation.VisibleBounds = m_page;
            m_display.DisplayTransformation.Units = esriUnits.esriCentimeters;
        }

        public IMap FocusMap
        {
            get { return m_focusMap; }
            set { if (value != null) m_focusMap = value; }
        }

        public IActiveView ActiveView
        {
            get { return this; }
        }

        public IScreenDisplay ScreenDisplay
        {
            get { return m_display; }
        }

        public IGraphicsContainer GraphicsContainer
        {
            get { return this; }
        }

        public IEnvelope Extent
        {
            get { return ((IActiveView)m_focusMap).Extent; }
            set { ((IActiveView)m_focusMap).Extent = value; }
        }

        public IEnvelope FullExtent
        {
            get { return ((IActiveView)m_focusMap).FullExtent; }
            set { ((IActiveView)m_focusMap).FullExtent = value; }
        }

        public bool ShowScrollBars { get; set; }

        private MapFrameClass m_focusFrame;

        /// <summary>The page always has the frame of its focus map (its map is drawn by the page itself).</summary>
        public override IFrameElement FindFrame(object frameObject)
        {
            IFrameElement found = base.FindFrame(frameObject);
            if (found != null || frameObject == null || frameObject != m_focusMap)
                return found;
            if (m_focusFrame == null || m_focusFrame.Map != m_focusMap)
            {
                IEnvelope box = new EnvelopeClass();
                box.PutCoords(1, 1, 20, 28.7);
                m_focusFrame = new MapFrameClass { Map = m_focusMap, Geometry = box };
            }
            return m_focusFrame;
        }

        public void ZoomToWhole()
        {
            Extent = FullExtent;
            Refresh();
        }

        public IMap HitTestMap(IPoint Location)
        {
            return m_focusMap;
        }

        public bool IsActive()
        {
            return m_display.Window != null;
        }

        public void Activate(int hWnd)
        {
        }

        public void Deactivate()
        {
        }

        public void Refresh()
        {
            m_display.Invalidate(null, true, (short)esriScreenCache.esriAllScreenCaches);
        }

        public void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope)
        {
            Refresh();
        }

        private readonly IExtentStack m_extentStack = new ExtentStackClass();

        public IExtentStack ExtentStack
        {
            get { return m_extentStack; }
        }

        /// <summary>The contents changed: the page is drawn again.</summary>
        public void ContentsChanged()
        {
            Refresh();
        }

        public void Output(int hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope VisibleBounds, ITrackCancel TrackCancel)
        {
            ((IActiveView)m_focusMap).Output(hDC, Dpi, ref pixelBounds, VisibleBounds, TrackCancel);
        }

        /// <summary>Draws the page's edge, the focus map in its frame on the page, then the page's elements.</summary>
        internal void Draw(Graphics g)
        {
            DisplayTransformationClass t = (DisplayTransformationClass)m_display.DisplayTransformation;
            IEnvelope box = ((IElement)FindFrame(m_focusMap)).Geometry.Envelope;
            PointF p0 = t.ToScreen(m_page.XMin, m_page.YMax), p1 = t.ToScreen(m_page.XMax, m_page.YMin);
            g.DrawRectangle(Pens.Gray, p0.X, p0.Y, p1.X - p0.X, p1.Y - p0.Y);
            PointF f0 = t.ToScreen(box.XMin, box.YMax), f1 = t.ToScreen(box.XMax, box.YMin);
            tagRECT frame = new tagRECT { left = (int)f0.X, top = (int)f0.Y, right = (int)f1.X, bottom = (int)f1.Y };
            g.SetClip(RectangleF.FromLTRB(f0.X, f0.Y, f1.X, f1.Y));
            int h = DeviceContexts.Register(g);
            try
            {
                ((IActiveView)m_focusMap).Output(h, 96, ref frame, ((IActiveView)m_focusMap).Extent, null);
            }
            finally
            {
                DeviceContexts.Release(h);
                g.ResetClip();
            }
            m_display.StartDrawing(g);
            try
            {
                DrawAll(m_display, null);
            }
            finally
            {
                m_display.FinishDrawing();
            }
        }
    }
}
