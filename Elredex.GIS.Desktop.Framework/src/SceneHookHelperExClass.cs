/*
 * Adapts an IApplication hook to the ArcGIS scene-hook interfaces, so scene tools can reach the
 * scene, the scene graph, the active viewer and the camera. Setting Hook to an IApplication stores
 * it and, when the application's own Hook is an ISceneControlDefault, caches that control. The
 * scene getters read the cached control first and otherwise check the application's hook again on
 * each call. Most members forward to the application and return null or do nothing while no
 * application is set, and MapDocument only stores what it is given.
 */
using System.Drawing;
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.GIS.Desktop.Framework
{
    public class SceneHookHelperExClass : ISceneHookHelperEx, ISceneHookHelper
    {
        public SceneHookHelperExClass()
        {
            m_pApplication = null;
            m_pSceneControl = null;
            m_pMapDocument = null;
        }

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
            set
            {
                if (m_pApplication != null)
                {
                    m_pApplication.CurrentTool = value;
                }
            }
        }

        /// <summary>
        /// Needs Hook to have been set to an IApplication first, since the current tool is cleared
        /// on the application directly.
        /// </summary>
        public void ResetTool()
        {
            m_pApplication.CurrentTool = null;
        }


        public IApplication Application
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication;
                }
                return null;
            }
        }

        public IMapDocument MapDocument
        {
            get
            {
                return m_pMapDocument;
            }
            set
            {
                m_pMapDocument = value;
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
            if (m_pApplication != null)
            {
                m_pApplication.DisplayStatusInfo(sMessage);
            }
        }

        public void DockWindow(object pWindow, Point screenPoint)
        {
            if (m_pApplication != null)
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

        public void MapDocumentChanged()
        {

        }

        public ISceneViewer ActiveViewer
        {
            get
            {
                // The cached control takes priority. The application-hook branch serves the case
                // where the application's hook was not a scene control when Hook was set but is
                // one now.
                if (m_pSceneControl != null)
                {
                    return m_pSceneControl.SceneViewer.SceneGraph.ActiveViewer;
                }
                else if (m_pApplication != null && m_pApplication.Hook is ISceneControlDefault)
                {
                    return ((m_pApplication.Hook as ISceneControlDefault).SceneGraph as ISceneGraph).ActiveViewer;
                }

                return null;
            }
        }

        public ICamera Camera
        {
            get
            {
                if (m_pSceneControl != null)
                {
                    return m_pSceneControl.SceneGraph.ActiveViewer.Camera;
                }
                else if (m_pApplication != null && m_pApplication.Hook is ISceneControlDefault)
                {
                    return ((m_pApplication.Hook as ISceneControlDefault).SceneGraph as ISceneGraph).ActiveViewer.Camera;
                }
                return null;
            }
        }

        public object Hook
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.Hook;
                }
                return null;
            }
            set
            {
                // Values that are not IApplication are ignored and keep the earlier application. A
                // new application whose hook is not a scene control keeps any scene control cached
                // before.
                if (value is IApplication)
                {
                    m_pApplication = value as IApplication;
                    if (m_pApplication != null && m_pApplication.Hook is ISceneControlDefault)
                    {
                        m_pSceneControl = m_pApplication.Hook as ISceneControlDefault;
                    }
                }
            }
        }

        public IScene Scene
        {
            get
            {
                if (m_pSceneControl != null)
                {
                    return m_pSceneControl.Scene;
                }
                else if (m_pApplication != null && m_pApplication.Hook is ISceneControlDefault)
                {
                    return (m_pApplication.Hook as ISceneControlDefault).Scene;
                }
                return null;
            }
        }

        public ISceneGraph SceneGraph
        {
            get
            {
                if (m_pSceneControl != null)
                {
                    return m_pSceneControl.SceneGraph;
                }
                else if (m_pApplication != null && m_pApplication.Hook is ISceneControlDefault)
                {
                    return (m_pApplication.Hook as ISceneControlDefault).SceneGraph;
                }
                return null;
            }
        }

        private IApplication m_pApplication;
        /// <summary>
        /// Filled only by the Hook setter.
        /// </summary>
        private ISceneControlDefault m_pSceneControl;
        private IMapDocument m_pMapDocument;
    }
}
