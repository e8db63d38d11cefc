/*
 * Gives commands and tools one entry point to the running GIS application. Nearly every property
 * and method forwards to the stored IApplication and returns null, false or an empty string when
 * none is set. The Hook setter decides where that application comes from: it takes an IApplication
 * directly, or it creates a framework application and hands it the raw hook object. The class
 * itself adds only a pixel-to-map-unit conversion and a step progressor that is created on first
 * use and kept for the helper's lifetime.
 */
namespace Elredex.GIS.Desktop.Framework
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Controls;
    using ESRI.ArcGIS.SystemUI;
    using System.Collections.Generic;
    using System.Drawing;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// HookHelper类是HookHelper的扩展。
    /// </summary>
    public class HookHelperExClass : IHookHelperEx, IHookHelper
    {
        #region 成员变量
        /// <summary>
        /// Set only through the Hook setter; every forwarding member depends on it.
        /// </summary>
        private IApplication m_pApplication = null;
        private IMapControl2 m_pMapControl = null;
        private IPageLayoutControl2 m_pPagelayoutControl = null;
        private ISceneControl m_pSceneControl = null;
        private IGlobeControl m_pGlobeControl = null;
        /// <summary>
        /// Filled only when Hook receives an IApplication; a hook of any other type leaves it null.
        /// </summary>
        private object m_pEditor = null;//保存编辑工具，以支持自动编辑面工具。
        /// <summary>
        /// Created on the first read of StepProgressor and reused after that.
        /// </summary>
        private IStepProgressor m_pStepProgressor = null;//进度条
        private object m_objLandGrade = null;
        #endregion
        #region IHookHelperEx 成员

        /// <summary>
        /// 地图活动视图
        /// </summary>
        public IActiveView ActiveView
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.ActiveView;
                }
                return null;
            }
        }
        /// <summary>
        /// 地图
        /// </summary>
        public IMap FocusMap
        {
            get
            {
                // Both checks are needed: an application without an active view yields null
                // instead of failing.
                if (m_pApplication != null)
                    if (m_pApplication.ActiveView != null)
                        return m_pApplication.ActiveView.FocusMap;
                return null;
            }
        }
        /// <summary>
        /// 缺省Hook对象
        /// </summary>
        public object Hook
        {
            get
            {
                if (m_pApplication != null)
                {
                    // Reads the hook back from the application rather than returning the value
                    // passed to the setter.
                    return m_pApplication.Hook;
                }
                return null;
            }

            set
            {
                // An IApplication is taken as it is, and its Editor is captured once here; the
                // Editor property returns this stored value and does not ask the application
                // again.
                if (value is IApplication)
                {
                    m_pApplication = value as IApplication;
                    m_pEditor = m_pApplication.Editor;//初始化编辑工具
                }
                else
                {
                    // Any other hook gets a framework application created on first use; later
                    // non-application hooks reuse it and only replace its Hook.
                    if (m_pApplication == null)
                    {
                        IFramework pFramework = new FrameworkClass();
                        m_pApplication = pFramework.Application;
                    }
                    m_pApplication.Hook = value;
                }
            }
        }
        /// <summary>
        /// 编辑工具对象，因为编辑工具对象很多，但是系统框架只保留一个=null。
        /// </summary>
        public object Editor
        {
            get
            {
                // Null unless Hook was set with an IApplication.
                return m_pEditor;
            }
        }
        /// <summary>
        /// 操作堆栈
        /// </summary>
        public IOperationStack OperationStack
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.OperationStack;
                }
                return null;
            }
        }
        /// <summary>
        /// 地图页面布局
        /// </summary>
        public IPageLayout PageLayout
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.PageLayout;
                }
                return null;
            }
        }
        /// <summary>
        /// 样式库
        /// </summary>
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
        /// <summary>
        /// 选择环境
        /// </summary>
        public ISelectionEnvironment SelectionEnvironment
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.SelectionEnvironment;
                }
                // Without an application each read returns a new default environment, so changes
                // made to it are not kept; the setter below is ignored in that case too.
                return new SelectionEnvironmentClass();
            }
            set
            {
                if (m_pApplication != null)
                {
                    m_pApplication.SelectionEnvironment = value;
                }
            }
        }
        /// <summary>
        /// 鹰眼视图
        /// </summary>
        public IOverviewWindow OverviewWindow
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.OverviewWindow;
                }
                return null;
            }
        }
        /// <summary>
        /// toc视图
        /// </summary>
        public ITocWindow TocWindow
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.TocWindow;
                }
                return null;
            }
        }
        /// <summary>
        /// 命令行窗口
        /// </summary>
        public ICommandLineWindow CommandLineWindow
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.CommandLineWindow;
                }
                return null;
            }
        }
        /// <summary>
        /// 状态条
        /// </summary>
        public IStatusBar StatusBar
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.StatusBar;
                }
                return null;
            }
        }
        /// <summary>
        /// 应用程序对象
        /// </summary>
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
        /// <summary>
        /// 文档是否更改
        /// </summary>
        public bool MapDocumentChanged
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.MapDocumentChanged;
                }
                return false;
            }
        }
        /// <summary>
        /// 当前工具
        /// </summary>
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
        /// 获取指定名称的Command对象
        /// </summary>
        /// <param name="commandName"></param>
        /// <returns></returns>
        public ICommand FindCommand(string commandName)
        {
            if (m_pApplication != null)
            {
                return m_pApplication.FindCommand(commandName);
            }
            return null;
        }
        /// <summary>
        /// 重置工具
        /// </summary>
        public void ResetTool()
        {
            // Unlike the other members this does not check for an application, so it needs Hook to
            // have been set first.
            m_pApplication.CurrentTool = null;
        }
        /// <summary>
        /// 地图文档的存放位置
        /// </summary>
        public string MapDocumentPath
        {
            get
            {
                if (m_pApplication != null)
                {
                    return m_pApplication.MapDocumentPath;
                }
                // Empty string, not null, when no application is set.
                return "";
            }
            set
            {
                if (m_pApplication != null)
                {
                    m_pApplication.MapDocumentPath = value;
                }
            }
        }
        /// <summary>
        /// 更新状态栏
        /// </summary>
        public void UpdateContent()
        {
            if (m_pApplication != null)
            {
                m_pApplication.UpdateContent();
            }
        }
        /// <summary>
        /// 更新指定名称的Command
        /// </summary>
        /// <param name="sCommandName"></param>
        public void UpdateCommand(string sCommandName)
        {
            if (m_pApplication != null)
            {
                m_pApplication.UpdateCommand(sCommandName);
            }
        }
        /// <summary>
        /// 状态栏信息
        /// </summary>
        /// <param name="sMessage"></param>
        public void DisplayStatusInfo(string sMessage)
        {
            if (m_pApplication != null)
            {
                m_pApplication.DisplayStatusInfo(sMessage);
            }
        }
        /// <summary>
        /// 在某位置上停靠窗口
        /// </summary>
        /// <param name="pWindow"></param>
        /// <param name="screenPoint"></param>
        public void DockWindow(object pWindow, System.Drawing.Point screenPoint)
        {
            if (m_pApplication != null)
            {
                m_pApplication.DockWindow(pWindow, screenPoint);
            }
        }
        /// <summary>
        /// 隐藏窗口
        /// </summary>
        /// <param name="pWindow"></param>
        public void HideWindow(object pWindow)
        {
            if (m_pApplication != null)
            {
                m_pApplication.HideWindow(pWindow);
            }
        }
        /// <summary>
        /// 根据IUID获取Dockable对象
        /// </summary>
        /// <param name="dockWnd"></param>
        /// <returns></returns>
        public IDockableWindow GetDockableWindow(ESRI.ArcGIS.esriSystem.UID dockWnd)
        {
            if (m_pApplication != null)
            {
                return (m_pApplication as IDockableWindowManager).GetDockableWindow(dockWnd);
            }
            return null;
        }
        /// <summary>
        /// 获取所有Dockable对象
        /// </summary>
        /// <returns></returns>
        public IEnumDockableWindow EnumDockableWindow()
        {
            if (m_pApplication != null)
            {
                return (m_pApplication as IDockableWindowManager).EnumDockableWindow();
            }
            return null;
        }
        /// <summary>
        /// 地图文档更换
        /// </summary>
        /// <param name="sMapDoc"></param>
        public void ChangeMapDocument(string sMapDoc)
        {
            if (m_pApplication != null)
            {
                m_pApplication.ChangeMapDocument(sMapDoc);
            }
        }

        /// <summary>
        /// 转化屏幕坐标到地图单位
        /// </summary>
        /// <param name="pActiveView"></param>
        /// <param name="pixels"></param>
        /// <returns></returns>
        public double ConvertPixelsToMapUnits(IActiveView pActiveView, double pixels)
        {
            // Width of the view in device pixels, from the device frame's right edge minus its
            // left edge.
            int pixelExtent = pActiveView.ScreenDisplay.DisplayTransformation.DeviceFrame.right -
pActiveView.ScreenDisplay.DisplayTransformation.DeviceFrame.left;

            // A zero-width frame would make the division below divide by zero, so the input is
            // returned unchanged.
            if (pixelExtent == 0)
            {
                return pixels;
            }

            double realWorldDisplayExtent = pActiveView.ScreenDisplay.DisplayTransformation.VisibleBounds.Width;
            // Example: an 800-pixel-wide frame showing 4000 map units gives 5 units per pixel, so
            // 3 pixels convert to 15 map units.
            double sizeOfOnePixel = realWorldDisplayExtent / pixelExtent;

            return pixels * sizeOfOnePixel;

        }


        /// <summary>
        /// Created on first read and kept, so every caller of this helper shares one progressor; it
        /// is not taken from the application.
        /// </summary>
        public IStepProgressor StepProgressor
        {
            get
            {
                if (m_pStepProgressor == null)
                {
                    m_pStepProgressor = new StepProgressorClass();
                }
                return m_pStepProgressor;
            }
        }
        #endregion

        #region IHookHelperEx 成员
        /// <summary>
        /// 查找CommandLine集合
        /// </summary>
        /// <param name="commandLineName"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<ICommandLine> FindCommandLine(string commandLineName)
        {
            if (m_pApplication != null)
            {
                // Forwards the name lookup to the application, which decides the list contents and
                // the matching; null without an application.
                return m_pApplication.FindCommandLine(commandLineName);
            }
            return null;
        }

        /// <summary>
        /// Looks up one command line by its full path through the application; null when no
        /// application is set.
        /// </summary>
        public ICommandLine FindCommandLineByFullPath(string fullPath)
        {
            if (m_pApplication != null)
            {
                return m_pApplication.FindCommandLineByFullPath(fullPath);
            }
            return null;
        }

        /// <summary>
        /// Returns every ICommandCommandLine the application provides, or null without an
        /// application.
        /// </summary>
        public IList<ICommandCommandLine> GetAllCommandCommandLine()
        {
            if (m_pApplication != null)
            {
                return m_pApplication.GetAllCommandCommandLine();
            }
            return null;
        }

        #endregion
    }
}
