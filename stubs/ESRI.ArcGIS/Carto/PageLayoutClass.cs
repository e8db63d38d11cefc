// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.PageLayoutClass): a page layout: a view of its focus map
// and its own graphics (the page's elements). It draws the focus map in its display.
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
                m_focusFrame = new MapFrameClass { Map = m_focusMap };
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

        /// <summary>Draws the focus map on the page's frame, then the page's elements.</summary>
        internal void Draw(Graphics g)
        {
            DisplayTransformationClass t = (DisplayTransformationClass)m_display.DisplayTransformation;
            tagRECT frame = t.DeviceFrame;
            int h = DeviceContexts.Register(g);
            try
            {
                ((IActiveView)m_focusMap).Output(h, 96, ref frame, ((IActiveView)m_focusMap).Extent, null);
            }
            finally
            {
                DeviceContexts.Release(h);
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
