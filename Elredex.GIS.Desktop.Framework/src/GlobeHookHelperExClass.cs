/*
 * Adapts a host application object to the globe hook helper interface, so callers reach
 * application services and globe views through one object. Setting Hook stores the application
 * and, when the application's own hook is a globe control, caches that control as well. Style
 * gallery, current tool, status text and window members forward to the application, and do nothing
 * or return null before Hook is set. Globe members try the cached control first, then check the
 * application's hook again. The map document is a separate value that callers set and read.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.GlobeCore;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.GIS.Desktop.Framework
{
    public class GlobeHookHelperExClass:IGlobeHookHelperEx
    {
        #region Private Members
        /// <summary>
        /// Null until Hook is given an IApplication; each application-backed member checks it
        /// first.
        /// </summary>
        private IApplication m_pApplication;
        /// <summary>
        /// Filled only in the Hook setter, and only when the application's hook is a globe control
        /// at that moment; nothing in this class clears it.
        /// </summary>
        private IGlobeControlDefault m_pGlobeControl;
        /// <summary>
        /// Not tied to the other fields: only the MapDocument property reads or writes it, and
        /// UpdateContent does not touch it.
        /// </summary>
        private IMapDocument m_pMapDocument;
        #endregion

        #region Constructor
        public GlobeHookHelperExClass()
        {
            m_pApplication = null;
            m_pGlobeControl = null;
            m_pMapDocument = null;
        }
        #endregion

        #region IGlobeHookHelperEx
        public IStyleGallery StyleGallery
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.StyleGallery;
                }
                return null;
            }
        }
        public ITool CurrentTool
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.CurrentTool;
                }
                return null;
            }
            // Before Hook is set, the assignment is dropped without error, and the getter keeps
            // returning null.
            set
            {
                if (m_pApplication != null)
                {
                    m_pApplication.CurrentTool = value;
                }
            }
        }

        /// <summary>
        /// Clears the application's current tool by assigning null, the same as setting CurrentTool
        /// to null.
        /// </summary>
        public void ResetTool()
        {
            if (m_pApplication != null)
            {
                m_pApplication.CurrentTool = null;
            }
        }

       public IApplication Application
        {
            get
            {
                if (m_pApplication!=null)
                {
                    return m_pApplication ;
                }
                return null ;
            }
        }

        public IMapDocument MapDocument
        {
            get
            {
                return m_pMapDocument ;
            }
            set
            {
                m_pMapDocument = value ;
            }
        }
        public void UpdateContent()
        {
            if (m_pApplication != null)
            {
                m_pApplication.UpdateContent();
            }
        }

        public void DisplayStatusInfo(string sMessage)
        {
            if (m_pApplication!=null)
            {
                m_pApplication.DisplayStatusInfo(sMessage);
            }
        }
        public void DockWindow(object pWindow, System.Drawing.Point screenPoint)
        {
            if (m_pApplication!=null)
            {
                m_pApplication.DockWindow(pWindow, screenPoint);
            }
        }
        public void HideWindow(object pWindow)
        {
            if (m_pApplication != null)
            {
                m_pApplication.HideWindow(pWindow);
            }
        }
        /// <summary>
        /// Empty body: a call here changes no state.
        /// </summary>
        public void MapDocumentChanged()
        {
        }
        /// <summary>
        /// The cached control wins. Without one, the application's current hook is checked on every
        /// call, so a globe control attached after Hook was set is still found here, though it is
        /// not cached.
        /// </summary>
        public ISceneViewer ActiveViewer
        {
            get
            {
                if (m_pGlobeControl != null)
                {
                    return m_pGlobeControl.GlobeDisplay.ActiveViewer;
                }
                else
                {
                    if (m_pApplication!=null&&m_pApplication.Hook is IGlobeControlDefault)
                    {
                        return (m_pApplication.Hook as IGlobeControlDefault).GlobeDisplay.ActiveViewer;
                    }
                }
                return null;
            }
        }
        public ICamera Camera
        {
            get
            {
                if (m_pGlobeControl != null)
                {
                    // The camera comes from the same active viewer that ActiveViewer returns.
                    return m_pGlobeControl.GlobeDisplay.ActiveViewer.Camera;
                }
                else
                {
                    if (m_pApplication != null && m_pApplication.Hook is IGlobeControlDefault)
                    {
                        return (m_pApplication.Hook as IGlobeControlDefault).GlobeDisplay.ActiveViewer.Camera;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// The same lookup order as ActiveViewer: cached control, then the application's hook, then
        /// null.
        /// </summary>
        public IGlobe Globe
        {
            get
            {
                if (m_pGlobeControl != null)
                {
                    return m_pGlobeControl.Globe;
                }
                else
                {
                    if (m_pApplication != null && m_pApplication.Hook is IGlobeControlDefault)
                    {
                        return (m_pApplication.Hook as IGlobeControlDefault).Globe;
                    }
                }
                return null;
            }
        }
        public IGlobeDisplay GlobeDisplay
        {
            get
            {
                if (m_pGlobeControl != null)
                {
                    return m_pGlobeControl.GlobeDisplay;
                }
                else
                {
                    if (m_pApplication != null && m_pApplication.Hook is IGlobeControlDefault)
                    {
                        return (m_pApplication.Hook as IGlobeControlDefault).GlobeDisplay;
                    }
                }
                return null;
            }
        }
        
#endregion

        #region IGlobeHookHelper member
        /// <summary>
        /// The getter returns the application's hook, not the application. Reading Hook back after
        /// assigning an application gives a different object.
        /// </summary>
        public object Hook
        {
            get
            {
                if (m_pApplication!=null)
                {
                    return m_pApplication.Hook;	
                }
                return null ;
            }
            set
            {
                // Any value that is not an IApplication, null included, is ignored, and the
                // earlier application and control stay in place.
                if (value is IApplication)
                {
                    m_pApplication = value as IApplication;
                    // If the new application's hook is not a globe control, the control cached
                    // from an earlier assignment is kept. The globe members then keep using it
                    // instead of falling back to the new application.
                    if (m_pApplication != null && m_pApplication.Hook is IGlobeControlDefault)
                    { 
                        m_pGlobeControl=m_pApplication.Hook as IGlobeControlDefault ;
                    }
                }
            }
        }
        #endregion
    }
}
