/*
 * Exposes a dockable contents window through ITocWindow. When the Toc object is a DevExpress
 * DockControl, Visible shows or hides it and reads its panel's visibility back. A Toc of any other
 * type makes Visible read false and ignore writes. ContentsViewManager and DockManager are only
 * stored.
 */
using DevExpress.XtraBars.Docking;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.GIS.Desktop.Framework
{
    public class TocWindow : ITocWindow
    {
        public IContentsViewManager ContentsViewManager
        {
            get
            {
                return m_pContentsViewManager;
            }
            set
            {
                m_pContentsViewManager = value;
            }
        }

        public bool Visible
        {
            get
            {
                if (m_pToc is DockControl)
                {
                    DockControl pToc = m_pToc as DockControl;
                    // Only DockVisibility.Visible counts, so an auto-hidden or hidden panel reads
                    // as not visible.
                    return (pToc.DockPanel as DockPanel).Visibility == DockVisibility.Visible;
                }
                return false;
            }
            set
            {
                if (m_pToc is DockControl)
                {
                    DockControl pToc = m_pToc as DockControl;
                    if (value)
                    {
                        pToc.Show();
                    }
                    else
                    {
                        pToc.Hide();
                    }
                }
            }
        }

        public object Toc
        {
            set { m_pToc = value; }
        }

        public object DockManager
        {
            set { m_pDockManager = value; }
        }

        private object m_pToc = null;
        private object m_pDockManager = null;
        private IContentsViewManager m_pContentsViewManager = null;
    }
}
