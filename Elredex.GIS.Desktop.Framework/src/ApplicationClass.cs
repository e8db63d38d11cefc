/*
 * Holds the application-wide state of the GIS desktop host in one object that tools can reach.
 * That state covers a single hooked view control, the shared selection environment, the style
 * gallery, the undo stack, and the map document path and change flag. It also gives pass-through
 * access to the IFramework handed to the constructor. Map, view and tool queries read whichever
 * control Hook last stored, so Hook must be set before they return anything. Most action methods
 * only raise an event, and subscribers do the work. The CurrentTool setter for a map control and
 * the CurrentCommandLine setter feed each other, which keeps the active tool and the command line
 * in step.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using System.Drawing;
using Elredex.Framework;
using System.Windows.Forms;


namespace Elredex.GIS.Desktop.Framework
{
    #region 接口实现
    /// <summary>
    /// 应用实现类
    /// </summary>
    public class ApplicationClass : IApplication, IApplicationEvents, IDockableWindowManager
    {
        #region 声明
        //声明事件
        private IActiveViewEvents_ContentsChangedEventHandler m_FoucsMapContentsChanged;
        /// <summary>
        /// 聚焦的地图内容发生改变事件
        /// </summary>
        public event IActiveViewEvents_ContentsChangedEventHandler FoucsMapContentsChanged
        {
            // Adds the handler without a lock. It combines the new handler with the delegate read
            // earlier, then swaps the result in only if the field still holds that same delegate.
            // If another thread changed the field in between, the loop retries with the newer
            // value, so no subscription is lost.
            add
            {
                IActiveViewEvents_ContentsChangedEventHandler handler = m_FoucsMapContentsChanged;
                IActiveViewEvents_ContentsChangedEventHandler snapshot;
                do
                {
                    snapshot = handler;
                    IActiveViewEvents_ContentsChangedEventHandler combined = (IActiveViewEvents_ContentsChangedEventHandler)System.Delegate.Combine(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange<IActiveViewEvents_ContentsChangedEventHandler>(ref m_FoucsMapContentsChanged, combined, snapshot);
                }
                while (handler != snapshot);
            }
            // Removes with the same compare-and-retry loop as add. Removing a handler that was
            // never added leaves the list as it was.
            remove
            {
                IActiveViewEvents_ContentsChangedEventHandler handler = m_FoucsMapContentsChanged;
                IActiveViewEvents_ContentsChangedEventHandler snapshot;
                do
                {
                    snapshot = handler;
                    IActiveViewEvents_ContentsChangedEventHandler remaining = (IActiveViewEvents_ContentsChangedEventHandler)System.Delegate.Remove(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange<IActiveViewEvents_ContentsChangedEventHandler>(ref m_FoucsMapContentsChanged, remaining, snapshot);
                }
                while (handler != snapshot);
            }
        }
        //引发事件
        public void OnFoucsMapContentsChanged()
        {
            // Calls every subscribed handler with no arguments; with no subscribers nothing
            // happens.
            if (m_FoucsMapContentsChanged != null)
            {
                m_FoucsMapContentsChanged();
            }
        }
        //样式管理器
        private IStyleGallery m_pStyleGallery = null;
        //选择环境
        private ISelectionEnvironment m_pSelectionEnvironment = new SelectionEnvironmentClass();
        //框架
        private IFramework m_pFramework = null;
        //地图控件
        private IMapControl2 m_pMapControl = null;
        //布局控件
        private IPageLayoutControl2 m_pPageLayoutControl = null;
        //Scene控件
        private ISceneControl m_pSceneControl = null;
        //Globe控件
        private IGlobeControl m_pGlobeControl = null;
        //编辑器
        private Object m_pEditor = null;
        /// <summary>
        /// Starts empty until ChangeMapDocument or the setter gives a path.
        /// </summary>
        private string m_sMapDocumentPath = "";
        /// <summary>
        /// Undo/redo history shared by all tools of this application instance; ChangeMapDocument
        /// clears it.
        /// </summary>
        private IOperationStack m_pOperationStack = new ControlsOperationStackClass();
        private Boolean m_bMapDocumentChanged = false;//判定当前工程文档是否已经发生改变
        private object m_pGxApplication = null;//ArcCatalog应用

        private Object m_objLandGrade = null;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pFramework"></param>
        public ApplicationClass(IFramework pFramework)
        {
            // The framework is stored as given. FindCommand, FindCommandLine and the dock window
            // lookups check it for null, while OverviewWindow, TocWindow, StatusBar,
            // CommandLineWindow and PreviousTool use it directly.
            m_pFramework = pFramework;
        }
        /// <summary>
        /// 样式管理器
        /// </summary>
        public IStyleGallery StyleGallery
        {
            get
            {
                // Null until a caller sets it; this class never creates a gallery.
                return m_pStyleGallery;
            }
            set
            {
                m_pStyleGallery = value;
            }
        }
        /// <summary>
        /// 选择环境
        /// </summary>
        public ISelectionEnvironment SelectionEnvironment
        {
            get
            {
                // Created together with the instance, so it is not null unless a caller assigns
                // null.
                return m_pSelectionEnvironment;
            }
            set
            {
                m_pSelectionEnvironment = value;
            }
        }
        /// <summary>
        /// 应用框架
        /// </summary>
        public IFramework Framework
        {
            get
            {
                return m_pFramework;
            }
        }
        /// <summary>
        /// Catalog应用
        /// </summary>
        public object GxApplication 
        { 
            get 
            { 
                return m_pGxApplication; 
            } 
            set 
            { 
                m_pGxApplication = value; 
            } 
        }
        /// <summary>
        /// 地图钩子
        /// </summary>
        public object Hook 
        {
            get
            {
                // Returns the one control that is set, checking map, page layout, scene, then
                // globe. The result is null when Hook was never set or was set to null.
                if (m_pMapControl != null)
                {
                    return m_pMapControl;
                }
                else if (m_pPageLayoutControl != null)
                {
                    return m_pPageLayoutControl;
                }
                else if (m_pSceneControl != null)
                {
                    return m_pSceneControl;
                }
                else if (m_pGlobeControl != null)
                {
                    return m_pGlobeControl;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null clears every control; the type checks below then all fail, so nothing else
                // changes.
                if (value == null)
                {
                    m_pMapControl = null;
                    m_pPageLayoutControl = null;
                    m_pSceneControl = null;
                    m_pGlobeControl = null;
                }
                // Each recognised type becomes the only stored control and the other three are
                // cleared, so the getters never see two at once. The first matching check wins. A
                // non-null value of none of these types is ignored and the previous control stays.
                if (value is IMapControl2)
                {
                    m_pMapControl = (IMapControl2)value;
                    m_pPageLayoutControl = null;
                    m_pSceneControl = null;
                    m_pGlobeControl = null;

                }
                else if (value is IPageLayoutControl2)
                {
                    m_pPageLayoutControl = (IPageLayoutControl2)value;
                    m_pMapControl = null;
                    m_pSceneControl = null;
                    m_pGlobeControl = null;
                }
                else if (value is ISceneControlDefault)
                {
                    m_pSceneControl = value as ISceneControl;
                    m_pMapControl = null;
                    m_pPageLayoutControl = null;
                    m_pGlobeControl = null;
                }
                else if (value is IGlobeControlDefault)
                {
                    m_pGlobeControl = value as IGlobeControl;
                    m_pMapControl = null;
                    m_pPageLayoutControl = null;
                    m_pSceneControl = null;                    
                }
            }
        }
        /// <summary>
        /// 编辑器
        /// </summary>
        public Object Editor
        {
            get
            {
                return m_pEditor;
            }
            set
            {
                m_pEditor = value;
            }
        }
        /// <summary>
        /// 地图文档路径
        /// </summary>
        public string MapDocumentPath
        {
            get
            {
                return m_sMapDocumentPath;
            }
            set
            {
                m_sMapDocumentPath = value;
            }
        }
        /// <summary>
        /// 地图文档是否已经发生改变
        /// </summary>
        public Boolean MapDocumentChanged
        {
            get
            {
                // Only a flag for callers: nothing in this class sets or clears it,
                // ChangeMapDocument included.
                return m_bMapDocumentChanged;
            }
            set
            {
                m_bMapDocumentChanged = value;
            }
        }
        /// <summary>
        /// 当前的地图
        /// </summary>
        public IMap FocusMap
        {
            get
            {
                // Only the map and page layout controls give a 2D focus map. With a scene or globe
                // control, or no control, this is null.
                if (m_pMapControl != null)
                {
                    return m_pMapControl.ActiveView.FocusMap;
                }
                else if (m_pPageLayoutControl != null)
                {
                    return m_pPageLayoutControl.ActiveView.FocusMap;
                }
                else
                {
                    return null;
                }
            }
        }       
        /// <summary>
        /// 鹰眼窗口
        /// </summary>
        public IOverviewWindow OverviewWindow
        {
            get
            {
                return m_pFramework.OverviewWindow;
            }
        }
        /// <summary>
        /// 目录窗口
        /// </summary>
        public ITocWindow TocWindow
        {
            get
            {
                return m_pFramework.TocWindow;
            }
        }
        /// <summary>
        /// 命令行窗口
        /// </summary>
        public ICommandLineWindow CommandLineWindow
        {
            get
            {
                // Assumes the framework also implements ICommandLineManager, because the cast
                // result is used without a null check.
                return (m_pFramework as ICommandLineManager).CommandLineWindow;
            }
        }
        /// <summary>
        /// 状态栏
        /// </summary>
        public IStatusBar StatusBar
        {
            get
            {
                return m_pFramework.StatusBar;
            }
        }
        /// <summary>
        /// 活动窗口
        /// </summary>
        public IActiveView ActiveView
        {
            get
            {
                // As with FocusMap, a scene or globe hook gives no active view here, so the result
                // can be null even while a control is hooked.
                if (m_pMapControl != null)
                {
                    return m_pMapControl.ActiveView;
                }
                else if (m_pPageLayoutControl != null)
                {
                    return m_pPageLayoutControl.ActiveView;
                }
                else
                {
                    return null;
                }
            }
        }        
        /// <summary>
        /// 页面布局
        /// </summary>
        public IPageLayout PageLayout
        {
            get
            {
                // Only a page layout control has a layout, so this is null otherwise, including
                // while the map control is hooked.
                if (m_pPageLayoutControl != null)
                {
                    return m_pPageLayoutControl.PageLayout;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 操作历史堆栈
        /// </summary>
        public IOperationStack OperationStack
        {
            get
            {
                return m_pOperationStack;
            }
        }
        /// <summary>
        /// 当前工具
        /// </summary>
        public ITool CurrentTool
        {
            get
            {
                // Reads the tool of the hooked control in the same order as Hook; null with no
                // control.
                if (m_pMapControl != null)
                {
                    return m_pMapControl.CurrentTool;
                }
                else if (m_pPageLayoutControl != null)
                {
                    return m_pPageLayoutControl.CurrentTool;
                }
                else if (m_pSceneControl != null)
                {
                    return m_pSceneControl.CurrentTool;
                }
                else if (m_pGlobeControl != null)
                {               
                    return m_pGlobeControl.CurrentTool;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Only the hooked control's branch runs, and only when the tool really changes.
                // Assigning the current tool again raises no event, and with no control nothing
                // happens at all.
                if (m_pMapControl != null)
                {
                    if (m_pMapControl.CurrentTool != value)
                    {
                        // The tool is installed on the control before the command line is updated.
                        // When CurrentCommandLine then compares its own tool with CurrentTool, a
                        // command line whose tool is this same tool already matches and does not
                        // hand it back to the framework.
                        m_pMapControl.CurrentTool = value;
                        // Only the map control branch keeps the command line in step. A
                        // command-line tool publishes its own command line, and any other tool
                        // clears it, which raises OnCurrentCommandLineChanged with null.
                        if (value is ICommandLineTool)
                        {
                            CurrentCommandLine = (value as ICommandLineTool).ToolCommandLine;
                        }
                        else
                        {
                            CurrentCommandLine = null;
                        }
                        // Subscribers receive the new tool only after it is active on the control.
                        if (OnCurrentToolChangedEvent != null)
                        {
                            OnCurrentToolChangedEvent(value);
                        }
                    }
                }
                else if (m_pPageLayoutControl != null)
                {
                    // The page layout, scene and globe branches switch the tool and notify, but
                    // leave CurrentCommandLine untouched.
                    if (m_pPageLayoutControl.CurrentTool != value)
                    {
                        m_pPageLayoutControl.CurrentTool = value;
                        if (OnCurrentToolChangedEvent != null)
                        {
                            OnCurrentToolChangedEvent(value);
                        }
                    }
                }
                else if (m_pSceneControl != null)
                {
                    if (m_pSceneControl.CurrentTool != value)
                    {
                        m_pSceneControl.CurrentTool = value;
                        if (OnCurrentToolChangedEvent != null)
                        {
                            OnCurrentToolChangedEvent(value);
                        }
                    }
                }
                else if (m_pGlobeControl != null)
                {
                    if (m_pGlobeControl.CurrentTool != value)
                    {
                        m_pGlobeControl.CurrentTool = value;
                        if (OnCurrentToolChangedEvent != null)
                        {
                            OnCurrentToolChangedEvent(value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 上一工具
        /// </summary>
        public ITool PreviousTool
        {
            get
            {
                // The previous tool is kept by the framework, not read from the hooked control.
                return m_pFramework.PreviousTool;
            }
        }
        /// <summary>
        /// 查找命令
        /// </summary>
        /// <param name="commandName"></param>
        /// <returns></returns>
        public ICommand FindCommand(String commandName)
        {
            // With no framework the lookup yields null instead of asking anything.
            if (m_pFramework != null)
            {
                return m_pFramework.FindCommand(commandName);
            }
            return null;
        }
        /// <summary>
        /// 更新内容
        /// </summary>
        public void UpdateContent()
        {
            // Like the other notification methods below, this does no work itself. It raises the
            // event and does nothing when nobody has subscribed.
            if (OnUpdateContentEvent != null)
            {
                OnUpdateContentEvent();
            }
        }
        /// <summary>
        /// 更新命令
        /// </summary>
        /// <param name="sCommandName"></param>
        public void UpdateCommand(String sCommandName)
        {
            if (OnUpdateCommandEvent != null)
            {
                OnUpdateCommandEvent(sCommandName);
            }
        }
        /// <summary>
        /// 推迟事件
        /// </summary>
        /// <param name="delay"></param>
        public void DelayEvents(Boolean delay)
        {
            // The flag is passed through unchanged; subscribers decide what delaying means.
            if (OnDelayEvents != null)
            {
                OnDelayEvents(delay);
            }
        }
        /// <summary>
        /// 固定窗口
        /// </summary>
        /// <param name="pWindow"></param>
        /// <param name="screenPoint"></param>
        public void DockWindow(Object pWindow, Point screenPoint)
        {
            // The window object and screen point go to subscribers unchanged, so without a
            // subscriber no docking happens.
            if (OnDockWindowEvent != null)
            {
                OnDockWindowEvent(pWindow, screenPoint);
            }
        }
        /// <summary>
        /// 隐藏窗口
        /// </summary>
        /// <param name="pWindow"></param>
        public void HideWindow(Object pWindow)
        {
            if (OnHideDockWindowEvent != null)
            {
                OnHideDockWindowEvent(pWindow);
            }
        }
        /// <summary>
        /// 显示状态信息
        /// </summary>
        /// <param name="sInfo"></param>
        public void DisplayStatusInfo(String sInfo)
        {
            // Status text goes only to event subscribers; the StatusBar property is not used here.
            if (OnDisplayStatusInfoEvent != null)
            {
                OnDisplayStatusInfoEvent(sInfo);
            }
        }
        /// <summary>
        /// 正关闭窗口
        /// </summary>
        /// <param name="pWindow"></param>
        public void ClosingWindow(Object pWindow)
        {
            if (OnWindowClosingEvent != null)
            {
                OnWindowClosingEvent(pWindow);
            }
        }     
        /// <summary>
        /// 改变地图文档
        /// </summary>
        /// <param name="sMapDocument"></param>
        public void ChangeMapDocument(String sMapDocument)
        {
            // The path is stored before the event, so handlers that read MapDocumentPath already
            // see the new document. The MapDocumentChanged flag is not touched.
            m_sMapDocumentPath = sMapDocument;
            // Handlers run before the history is cleared, so any operation a handler pushes is
            // wiped by the reset that follows.
            if (OnMapDocumentChangedEvent != null)
            {
                OnMapDocumentChangedEvent(sMapDocument);
            }
            //清空历史记录
            m_pOperationStack.Reset();           
            //重置ActiveView的范围记录
            IActiveView pActiveView = ActiveView;
            // The extent stack belongs to the active view, so previous/next extent navigation
            // cannot return to the old document. With a scene or globe hook, ActiveView is null
            // and only the operation stack is reset.
            if (pActiveView != null)
            {
                pActiveView.ExtentStack.Reset(); 
            }
        }



        /// <summary>
        /// 寻找命令行
        /// </summary>
        /// <param name="commandLineName"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<ICommandLine> FindCommandLine(string commandLineName)
        {
            if (m_pFramework != null)
            {
                // Like CommandLineWindow, this assumes the framework is an ICommandLineManager.
                // FindCommandLineByFullPath and GetAllCommandCommandLine instead return null when
                // it is not.
                return (m_pFramework as ICommandLineManager).FindCommandLine(commandLineName);
            }
            return null;
        }

        /// <summary>
        /// Last command line selected; the setter decides when it may be replaced.
        /// </summary>
        private ICommandLine m_CurrentCommandLine = null;
        /// <summary>
        /// 当前所有的命令行
        /// </summary>
        public ICommandLine CurrentCommandLine
        {
            get
            {
                return m_CurrentCommandLine;
            }
            set
            {
                // Clearing always raises the change event, even when no command line was set.
                if (value == null)
                {
                    m_CurrentCommandLine = null;
                    if (OnCurrentCommandLineChanged != null)
                    {
                        OnCurrentCommandLineChanged(m_CurrentCommandLine);
                    }
                }
                else
                {
                    // Going from no command line to one stores it and notifies first. Then, if its
                    // command is a tool that is not already current, that tool is made current
                    // through the framework.
                    if (m_CurrentCommandLine == null)//说明之前的命令行为空则设置，并且执行命令行
                    {
                        m_CurrentCommandLine = value;
                        if (OnCurrentCommandLineChanged != null)
                        {
                            OnCurrentCommandLineChanged(m_CurrentCommandLine);
                        }
                        ICommand pCommand = m_CurrentCommandLine.CommandLineTool;
                        // A command that is not a tool, or a tool that is already current, leaves
                        // the active tool alone; only the command line changes.
                        if (pCommand is ITool)
                        {
                            ITool pTool = pCommand as ITool;
                            if (pTool != null)
                            {
                                if (pTool != CurrentTool)
                                {
                                    m_pFramework.CurrentTool = pTool;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Replacing an existing command line is decided by full name alone. If
                        // "A.Move" is current, a different object also named "A.Move" is ignored
                        // and raises no event. A different name is handled exactly like the
                        // first-time case above.
                        if (value.CommandLineFullName != m_CurrentCommandLine.CommandLineFullName)//说明或许duplicate重名了，那么需要重置
                        {
                            m_CurrentCommandLine = value;
                            if (OnCurrentCommandLineChanged != null)
                            {
                                OnCurrentCommandLineChanged(m_CurrentCommandLine);
                            }
                            ICommand pCommand = m_CurrentCommandLine.CommandLineTool;
                            if (pCommand is ITool)
                            {
                                ITool pTool = pCommand as ITool;
                                if (pTool != null)
                                {
                                    if (pTool != CurrentTool)
                                    {
                                        m_pFramework.CurrentTool = pTool;
                                    }
                                }
                            }
                        }                        
                    }
                }
            }
        }
        /// <summary>
        /// 根据全路径寻找命令行
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public ICommandLine FindCommandLineByFullPath(string fullPath)
        {
            // Unlike FindCommandLine, this checks the cast, so no framework, or one without
            // command-line support, yields null.
            ICommandLineManager commandLineManager = m_pFramework as ICommandLineManager;
            if (commandLineManager != null)
            {
                return commandLineManager.FindCommandLineByFullPath(fullPath);
            }
            return null;
        }
        /// <summary>
        /// 输出所有命令命令行
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<ICommandCommandLine> GetAllCommandCommandLine()
        {
            ICommandLineManager commandLineManager = m_pFramework as ICommandLineManager;
            if (commandLineManager != null)
            {
                return commandLineManager.GetAllCommandCommandLine();
            }
            return null;
        }


        #region IDockableWindowManager 成员
        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="dockWnd"></param>
        /// <returns></returns>
        public IDockableWindow GetDockableWindow(UID dockWnd)
        {
            // Null when there is no framework or it has no dock manager; otherwise the dock
            // manager answers, including for an unknown UID.
            if (m_pFramework != null)
            {
                IDockManager dockmanager = m_pFramework.DockManager;
                if (dockmanager != null)
                {
                    return dockmanager.GetDockableWindow(dockWnd);
                }
            }

            return null;
        }
        /// <summary>
        /// 得到对象集合
        /// </summary>
        /// <returns></returns>
        public IEnumDockableWindow EnumDockableWindow()
        {
            if (m_pFramework != null)
            {
                IDockManager dockmanager = m_pFramework.DockManager;
                if (dockmanager != null)
                {
                    // The dock manager itself is returned as the enumeration, so this is null if
                    // it does not implement IEnumDockableWindow.
                    return dockmanager as IEnumDockableWindow;
                }
            }

            return null;
        }

        //窗口固定事件
        public event OnDockWindowEventHandler OnDockWindowEvent;
        //窗口隐藏事件
        public event OnHideWindowEventHandler OnHideDockWindowEvent;
        //更新目录树窗口的内容
        public event OnUpdateContentEventHandler OnUpdateContentEvent;
        //更新命令事件
        public event OnUpdateCommandEventHandler OnUpdateCommandEvent;
        //显示状态信息事件
        public event OnDisplayStatusInfoEventHandler OnDisplayStatusInfoEvent;
        //当前工具改变事件
        public event OnCurrentToolChangedEventHandler OnCurrentToolChangedEvent;
        //关闭窗体事件
        public event OnWindowClosingEventHandler OnWindowClosingEvent;
        //推迟图层视窗和目录树窗口事件
        public event OnDelayEventsChangedEventHandler OnDelayEvents;
        //地图文档发生改变,当然这个地图文档可能是包含了地图，空间场景地图，全球等东西。
        public event OnMapDocumentChangedEventHandler OnMapDocumentChangedEvent;
        /// <summary>
        /// 当前命令行改变事件
        /// </summary>
        public event OnCurrentCommandLineChangedHandler OnCurrentCommandLineChanged;

        #endregion
        #endregion

        /// <summary>
        /// ToolboxWorkspace
        /// </summary>
        public object ToolboxWorkspace
        {
            // The object is kept and returned as is; nothing in this class reads or checks it.
            get
            {
                return m_ToolboxWorkspace;
            }
            set
            {
                m_ToolboxWorkspace = value;
            }
        }

        private object m_ToolboxWorkspace = null;
    }
    #endregion
}
