/*
 * Hosts the desktop GIS shell. The constructor creates the application object and subscribes to
 * its events, so tool changes, status text, docking and document opening are passed on to
 * whichever bar manager, dock manager and main form are attached later. Setting Hook wires map
 * control events, which give middle-button panning, a coordinate readout and a document-changed
 * flag driven by extent and selection changes. Commands run through ExecuteCommand, which checks
 * the command's enabled state and the login user's permission before clicking it or making it the
 * current tool. The class also keeps a list of command-line objects, finds them by name, and loads
 * or saves their names in the registry. AddMapMethod copies an opened map document's layers,
 * elements, tables and display settings into a target map.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 应用程序框架实现类.
    /// </summary>
    public class FrameworkClass : IFramework, ICommandLineManager
    {
        private IBarManager m_pBarManager = null;//工具条管理器.
        private IDockManager m_pDockManager = null;//浮动条管理器.;
        private IApplication m_pApplication = null;//派生框架的应用程序接口;
        private ITool m_pCurrentTool = null;//当前工具.;
        /// <summary>
        /// Style gallery set through StyleGallery, which also copies it into the application.
        /// </summary>
        private IStyleGallery m_pStyleGallery = null;
        /// <summary>
        /// While true, the after-draw handlers skip UpdateContent. DelayEvents(false) clears it and
        /// refreshes once.
        /// </summary>
        private bool m_bDelayEvents = false;
        /// <summary>
        /// Control passed to Hook. It is tested against map, page layout, scene and globe control
        /// interfaces to reach its current tool and events.
        /// </summary>
        private object m_pHook = null;
        /// <summary>
        /// Main form whose caption is set from the document name in
        /// pApplicationEvents_OnMapDocumentChangedEvent.
        /// </summary>
        private Form m_MdiForm = null;
        /// <summary>
        /// Control whose popup menu is switched between custom and default as the current tool
        /// changes. Set through ActiveMapControl.
        /// </summary>
        private Control m_pActiveMapControl = null;
        private IOverviewWindow m_pOverviewWindow = null;
        private ITocWindow m_pTocWindow = null;
        /// <summary>
        /// Only stored and returned here; it is set and read through
        /// IsDragLayerCausedItemAddedOrDeletedEvent.
        /// </summary>
        private bool m_bIsDragLayerCausedItemAddedOrDeletedEvent = false;
        private ITool m_pPreviousTool = null;//前一个工具;
        private ICommandLineWindow m_pCommandLineWindow = null;
        /// <summary>
        /// Cursor shown while a middle-button pan is in progress; the constructor replaces this
        /// default.
        /// </summary>
        private Cursor m_pCursorMoveing = Cursors.Default;
        /// <summary>
        /// Cursor saved at each mouse down and put back when a pan ends, on mouse up or after a
        /// draw.
        /// </summary>
        private Cursor m_pCurrentCursor = null;
        /// <summary>
        /// True from a middle-button press until the next mouse up or after-draw. While set, mouse
        /// moves call PanMoveTo.
        /// </summary>
        private bool m_bInUse = false;
        private List<ICommand> m_initializeCommandList = new List<ICommand>();//通用工具和命令列表;
        /// <summary>
        /// Exposed through EditPropertiesWindow; starts as true.
        /// </summary>
        private bool m_EditPropertiesWindow = true;
        /// <summary>
        /// Mirrored into the application by the ToolboxWorkspace setter.
        /// </summary>
        private object m_pToolboxWorkspace = null;
        /// <summary>
        /// Every command line passed to AddCommandLine, in the order added. The name lookups and
        /// both registry methods walk this list.
        /// </summary>
        private IList<ICommandLine> m_AllCommandLine = new List<ICommandLine>();

        public FrameworkClass()
        {
            // Cursor(Type, string) loads an embedded manifest resource from this type's assembly,
            // named relative to the type's namespace.
            m_pCursorMoveing = new Cursor(this.GetType(), "PanMoving.cur");
            // The application receives this framework, so it can reach back to the shell.
            m_pApplication = new ApplicationClass(this);
            // The events are subscribed only when the application implements IApplicationEvents.
            // Otherwise none of the pApplicationEvents_ handlers ever run.
            IApplicationEvents pApplicationEvents = m_pApplication as IApplicationEvents;
            if (pApplicationEvents != null)
            {
                pApplicationEvents.OnCurrentToolChangedEvent += new OnCurrentToolChangedEventHandler(pApplicationEvents_OnCurrentToolChangedEvent);
                pApplicationEvents.OnDelayEvents += new OnDelayEventsChangedEventHandler(pApplicationEvents_OnDelayEvents);
                pApplicationEvents.OnDisplayStatusInfoEvent += new OnDisplayStatusInfoEventHandler(pApplicationEvents_OnDisplayStatusInfoEvent);
                pApplicationEvents.OnDockWindowEvent += new OnDockWindowEventHandler(pApplicationEvents_OnDockWindowEvent);
                pApplicationEvents.OnHideDockWindowEvent += new OnHideWindowEventHandler(pApplicationEvents_OnHideDockWindowEvent);
                pApplicationEvents.OnMapDocumentChangedEvent += new OnMapDocumentChangedEventHandler(pApplicationEvents_OnMapDocumentChangedEvent);
                pApplicationEvents.OnUpdateContentEvent += new OnUpdateContentEventHandler(pApplicationEvents_OnUpdateContentEvent);
                pApplicationEvents.OnUpdateCommandEvent += new OnUpdateCommandEventHandler(pApplicationEvents_OnUpdateCommandEvent);
                pApplicationEvents.OnWindowClosingEvent += new OnWindowClosingEventHandler(pApplicationEvents_OnWindowClosingEvent);
            }
        }

        /// <summary>
        /// Refreshes one named command on the bar. The request is dropped while no bar manager is
        /// attached.
        /// </summary>
        private void pApplicationEvents_OnUpdateCommandEvent(string sCommandName)
        {
            if (m_pBarManager != null)
            {
                m_pBarManager.UpdateContent(sCommandName);
            }
        }

        private void pApplicationEvents_OnWindowClosingEvent(object pWindow)
        {
            if (m_pDockManager != null && pWindow is IDockableWindow)
            {
            }
        }

        private void pApplicationEvents_OnUpdateContentEvent()
        {
            UpdateContent();
        }

        /// <summary>
        /// Sets the main form's caption; does nothing before MdiForm is set. It is passed to
        /// InvokeIfRequired rather than called directly.
        /// </summary>
        private void ChangeTitle(string text)
        {
            if (m_MdiForm != null)
            {
                m_MdiForm.Text = text;
            }
        }

        /// <summary>
        /// A non-null name becomes the window title and its document is loaded. A null name sets a
        /// default untitled caption and stops there, so nothing is loaded or cleared.
        /// </summary>
        private void pApplicationEvents_OnMapDocumentChangedEvent(string sMapDocument)
        {
            if (sMapDocument != null)
            {
                m_MdiForm.InvokeIfRequired<string>(ChangeTitle,sMapDocument);
            }
            else
            {
                m_MdiForm.InvokeIfRequired<string>(ChangeTitle, "无标题文档");
                return;
            }
            
            // The document named by the event is opened into a temporary MapDocument, and its
            // content is copied into the focus map of the open view. The document is closed after
            // the copy. A null name returns above and does not reach Open.
            IMapDocument pMapDoc = new MapDocumentClass() as IMapDocument;
            // The empty string is the password argument of IMapDocument.Open.
            pMapDoc.Open(sMapDocument, string.Empty);
            // The helper is hooked to the application, so the StepProgressor, ActiveView and
            // PageLayout it hands to AddMapMethod belong to the application's view.
            IHookHelperEx hookHelper = new HookHelperExClass();
            hookHelper.Hook = Application;
            // Replaces the contents of the application's focus map with the document's focus map
            // and shows progress. This runs before Close because the copy reads from the open
            // document.
            AddMapMethod(pMapDoc, Application.ActiveView.FocusMap, hookHelper, true);
            pMapDoc.Close();

            // The active control is then given the same file name and pointed at the focus map
            // that was just filled. A map control takes it as Map; a page layout control takes it
            // as the FocusMap of its active view.
            if (m_pApplication.Framework.ActiveMapControl is AxMapControl)
            {
                (m_pApplication.Framework.ActiveMapControl as AxMapControl).DocumentFilename = sMapDocument;
                (m_pApplication.Framework.ActiveMapControl as AxMapControl).Update();
                (m_pApplication.Framework.ActiveMapControl as AxMapControl).Map = Application.ActiveView.FocusMap;
            }
            else if (m_pApplication.Framework.ActiveMapControl is AxPageLayoutControl)
            {
                (m_pApplication.Framework.ActiveMapControl as AxPageLayoutControl).DocumentFilename = sMapDocument;
                (m_pApplication.Framework.ActiveMapControl as AxPageLayoutControl).Update();
                (m_pApplication.Framework.ActiveMapControl as AxPageLayoutControl).ActiveView.FocusMap = Application.ActiveView.FocusMap;
            }

            // Runs after the control's Map was replaced. A false written by
            // FrameworkClass_OnMapReplaced during that replacement is therefore overwritten with
            // true.
            m_pApplication.MapDocumentChanged = true;
        }

        /// <summary>
        /// Hides a dockable window through the dock manager. Other objects, or a missing dock
        /// manager, are ignored.
        /// </summary>
        private void pApplicationEvents_OnHideDockWindowEvent(object pWindow)
        {
            if (m_pDockManager != null && pWindow is IDockableWindow)
            {
                m_pDockManager.HideWindow(pWindow as IDockableWindow);
            }
        }

        /// <summary>
        /// Point.Empty, which is (0,0), means "no location" and gives default docking. Any other
        /// point docks the window there, so a drop exactly at the screen's top-left corner also
        /// docks by default.
        /// </summary>
        private void pApplicationEvents_OnDockWindowEvent(object pWindow, System.Drawing.Point screenLocation)
        {
            if (m_pDockManager != null && pWindow is IDockableWindow)
            {
                if (screenLocation == System.Drawing.Point.Empty)
                {
                    m_pDockManager.DockWindow(pWindow as IDockableWindow);
                }
                else
                {
                    m_pDockManager.DockWindowAtLocation(pWindow as IDockableWindow, screenLocation);
                }
            }
        }

        /// <summary>
        /// Status text from the application is shown as the tooltip message type.
        /// </summary>
        private void pApplicationEvents_OnDisplayStatusInfoEvent(string sInfo)
        {
            if (m_pBarManager != null)
            {
                m_pBarManager.DisplayStatusInfo(enumMessageType.工具提示, sInfo);
            }
        }

        private void pApplicationEvents_OnDelayEvents(bool delay)
        {
            DelayEvents(delay);
        }

        /// <summary>
        /// Only the field and the popup menu change here. The previous tool, the hook's tool and
        /// the application's tool stay as they are, unlike in the CurrentTool setter.
        /// </summary>
        private void pApplicationEvents_OnCurrentToolChangedEvent(ITool pTool)
        {
            m_pCurrentTool = pTool;
            if (m_pActiveMapControl != null)
            {
                if (m_pBarManager != null)
                {
                    if (pTool is IToolContextMenu)
                    {
                        m_pBarManager.SetCustomPopupContextMenu(m_pActiveMapControl);
                    }
                    else
                    {
                        m_pBarManager.SetDefaultPopupContextMenu(m_pActiveMapControl);
                    }
                }
            }
        }

        /// <summary>
        /// Returns silently when the command is null or disabled, or when the login user lacks the
        /// permission named by the command's full type name.
        /// </summary>
        public void ExecuteCommand(ICommand pCommand)
        {
            if (pCommand == null || !pCommand.Enabled || !FrameworkContext.Current.LoginUser.HasPermission(pCommand.GetType().FullName))
            {
                return;
            }
            // A tool is clicked (it sets up its state there, as ArcGIS hosts call OnClick when a
            // tool is chosen) and made current, so it acts on later mouse input. Plain commands run at once.
            if (pCommand is ITool)
            {
                pCommand.OnClick();
                CurrentTool = pCommand as ITool;
            }
            else
            {
                pCommand.OnClick();
            }
            // Refreshes the bar afterwards, because the click or the new current tool may have
            // changed what is enabled or checked.
            this.UpdateContent();
        }

        /// <summary>
        /// Looks up the command through the bar manager; returns null while no bar manager is
        /// attached.
        /// </summary>
        public ICommand FindCommand(string commandName)
        {
            if (m_pBarManager != null)
            {
                return m_pBarManager.FindCommand(commandName);
            }
            return null;
        }

        /// <summary>
        /// Turning the delay on only sets the flag. Turning it off also refreshes once, to catch up
        /// on updates skipped while it was on.
        /// </summary>
        public void DelayEvents(bool delay)
        {
            m_bDelayEvents = delay;
            if (!m_bDelayEvents)
            {
                UpdateContent();
            }
        }

        /// <summary>
        /// Passes the current tool, which may be null, to the bar manager. Does nothing without a
        /// bar manager.
        /// </summary>
        public void UpdateContent()
        {
            if (m_pBarManager != null)
            {
                m_pBarManager.UpdateContent(m_pCurrentTool);
            }
        }

        public Control ActiveMapControl
        {
            get { return m_pActiveMapControl; }
            // Each assignment of a non-null control adds one more KeyDown subscription. A control
            // assigned earlier keeps its own subscription.
            set
            {
                m_pActiveMapControl = value;
                if (value != null)
                {
                    value.KeyDown += new KeyEventHandler(value_KeyDown);
                }
            }
        }

        void value_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>  
        /// 重置当前工具  
        /// </summary>  
        public void ResetCurrentTool()
        {
            this.m_pCurrentTool = null;

            if (this.m_pHook is IMapControl2)
                (this.m_pHook as IMapControl2).CurrentTool = null; //设置当前工具为空  
            if (this.m_pHook is IPageLayoutControl2)
                (this.m_pHook as IPageLayoutControl2).CurrentTool = null; //设置当前工具为空  
            if (this.m_pHook is ISceneControlDefault)
                (this.m_pHook as ISceneControl).CurrentTool = null;
            if (this.m_pHook is IGlobeControlDefault)
                (this.m_pHook as IGlobeControl).CurrentTool = null;
        }  


        #region IFramework 成员

        /// <summary>
        /// The application built in the constructor; it is never reassigned.
        /// </summary>
        public IApplication Application
        {
            get
            {
                return m_pApplication;
            }
        }

        public IBarManager BarManager
        {
            get
            {
                return m_pBarManager;
            }
            set
            {
                // Setting a bar manager gives it a reference back to this framework and routes its
                // item clicks into ExecuteCommand.
                m_pBarManager = value;
                if (m_pBarManager != null)
                {
                    m_pBarManager.Framework = this;
                    // The bar manager must implement IBarManagerEvents, because the cast result is
                    // used without a check. Assigning the same manager again adds a second click
                    // subscription.
                    IBarManagerEvents pBarManagerEvents = m_pBarManager as IBarManagerEvents;
                    pBarManagerEvents.OnItemClickEvent += new OnItemClickEventHandler(pBarManagerEvents_OnItemClickEvent);
                }
            }
        }

        /// <summary>
        /// Bar clicks go through ExecuteCommand, so the enabled and permission checks also apply to
        /// toolbar items.
        /// </summary>
        private void pBarManagerEvents_OnItemClickEvent(ICommand pCommand)
        {
            if (pCommand != null)
            {
                ExecuteCommand(pCommand);
            }
        }

        /// <summary>
        /// While null, the dock and hide handlers do nothing.
        /// </summary>
        public IDockManager DockManager
        {
            get
            {
                return m_pDockManager;
            }
            set
            {
                m_pDockManager = value;
            }
        }

        public object Hook
        {
            get
            {
                return m_pHook;
            }
            set
            {
                // The hook is also handed to the application before the event wiring below.
                m_pHook = value;
                m_pApplication.Hook = value;
                // Mouse, draw, extent, map-replaced and selection handlers are attached only for
                // map control hooks. Other hook types get none of them, and a previous hook keeps
                // its subscriptions.
                if (value is IMapControlEvents2_Event)
                {
                    IMapControlEvents2_Event pMapControlEvents = value as IMapControlEvents2_Event;
                    pMapControlEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(MapControl_OnMouseDown);
                    pMapControlEvents.OnMouseMove += new IMapControlEvents2_OnMouseMoveEventHandler(MapControl_OnMouseMove);
                    pMapControlEvents.OnMouseUp += new IMapControlEvents2_OnMouseUpEventHandler(MapControl_OnMouseUp);
                    pMapControlEvents.OnAfterDraw += new IMapControlEvents2_OnAfterDrawEventHandler(MapControl_OnAfterDraw);
                    pMapControlEvents.OnExtentUpdated += new IMapControlEvents2_OnExtentUpdatedEventHandler(FrameworkClass_OnExtentUpdated);
                    pMapControlEvents.OnFullExtentUpdated += new IMapControlEvents2_OnFullExtentUpdatedEventHandler(FrameworkClass_OnFullExtentUpdated);
                    pMapControlEvents.OnMapReplaced += new IMapControlEvents2_OnMapReplacedEventHandler(FrameworkClass_OnMapReplaced);
                    pMapControlEvents.OnSelectionChanged += new IMapControlEvents2_OnSelectionChangedEventHandler(FrameworkClass_OnSelectionChanged);
                }
            }
        }

        /// <summary>
        /// In the ArcObjects shift mask, 1 is Shift, 2 is Ctrl and 4 is Alt, so any value above 1
        /// includes Ctrl or Alt and the key is ignored. Shift alone, value 1, passes.
        /// </summary>
        private void FrameworkClass_OnKeyDown(int keyCode, int shift)
        {
            if (shift > 1)
                return;
            string input = "";
            switch (keyCode)
            {
                case (int)Keys.ShiftKey: break;
                case (int)Keys.ControlKey: break;
                // The key code is used as a character: Keys.A (65) gives "A" and Keys.D1 (49)
                // gives "1". Shift and Ctrl keys give an empty string, so the window still
                // receives focus, with no text.
                default:
                    input = ((char)keyCode).ToString();
                    break;
            }
            if (m_pCommandLineWindow != null)
            {
                m_pCommandLineWindow.SetInputFocus(input.ToUpper());
            }
        }

        #endregion

        /// <summary>
        /// The graphics container and active view handlers from here to pActiveViewEvents_ItemAdded
        /// mark the document as changed. The selection handler also updates the status text.
        /// </summary>
        private void pGraphicsContainerEvents_ElementUpdated(IElement Element)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void pGraphicsContainerEvents_ElementsAdded(IElementCollection Elements)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void pGraphicsContainerEvents_ElementDeleted(IElement Element)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void pGraphicsContainerEvents_ElementAdded(IElement Element)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void pGraphicsContainerEvents_AllElementsDeleted()
        {
            m_pApplication.MapDocumentChanged = true;
        }

        /// <summary>
        /// The count is read only when the hook is a map control; otherwise it stays 0 and the
        /// status text is cleared. Three selected features show "3个要素被选中". A bar manager must be
        /// attached, since it is used without a check.
        /// </summary>
        private void pActiveViewEvents_SelectionChanged()
        {
            m_pApplication.MapDocumentChanged = true;
            int selectionCount = 0;
            if (m_pHook is IMapControl2)
            {
                selectionCount = (m_pHook as IMapControl2).ActiveView.FocusMap.SelectionCount;
            }
            if (selectionCount > 0)
            {
                m_pBarManager.DisplayStatusInfo(enumMessageType.工具提示, selectionCount.ToString() + "个要素被选中");
            }
            else
            {
                m_pBarManager.DisplayStatusInfo(enumMessageType.工具提示, "");
            }
        }

        private void pActiveViewEvents_ItemReordered(object Item, int toIndex)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void pActiveViewEvents_ItemDeleted(object Item)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void pActiveViewEvents_ItemAdded(object Item)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void FrameworkClass_OnFullExtentUpdated(object displayTransformation, object newEnvelope)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        private void FrameworkClass_OnSelectionChanged()
        {
            m_pApplication.MapDocumentChanged = true;
        }

        /// <summary>
        /// A replaced map or page layout counts as a fresh, unchanged document, so the flag is
        /// cleared rather than set.
        /// </summary>
        private void FrameworkClass_OnMapReplaced(object newMap)
        {
            m_pApplication.MapDocumentChanged = false;
        }

        private void FrameworkClass_OnPageLayoutReplaced(object newPageLayout)
        {
            m_pApplication.MapDocumentChanged = false;
        }

        /// <summary>
        /// Any extent update, such as a pan or zoom, counts as a change to the document.
        /// </summary>
        private void FrameworkClass_OnExtentUpdated(object displayTransformation, bool sizeChanged, object newEnvelope)
        {
            m_pApplication.MapDocumentChanged = true;
        }

        public ITool CurrentTool
        {
            get
            {
                return m_pCurrentTool;
            }
            set
            {
                // The previous tool changes only when a different tool is set. With A current,
                // setting B makes A the previous tool; setting B again leaves A there.
                if (m_pCurrentTool != value)
                    m_pPreviousTool = m_pCurrentTool;
                m_pCurrentTool = value;
                // The new tool is pushed to the application and, for map control hooks only, to
                // the control. Page layout, scene and globe hooks are not updated here.
                m_pApplication.CurrentTool = value;
                if (m_pHook is IMapControl2)
                {
                    (m_pHook as IMapControl2).CurrentTool = m_pCurrentTool;
                }
                if (m_pActiveMapControl != null && m_pBarManager != null)
                {
                    // A context-menu tool gets the custom popup and is initialised on every
                    // assignment, including an assignment of the tool that is already current.
                    if (m_pCurrentTool is IToolContextMenu)
                    {
                        m_pBarManager.SetCustomPopupContextMenu(m_pActiveMapControl);
                        (m_pCurrentTool as IToolContextMenu).Init();
                    }
                    else
                    {
                        m_pBarManager.SetDefaultPopupContextMenu(m_pActiveMapControl);
                    }
                }
            }
        }

        public ITool PreviousTool
        {
            get
            {
                return m_pPreviousTool;
            }
        }

        public ICommand[] InitializeCommands
        {
            get
            {
                // Returns a new array on each call, so changing it does not change the stored
                // list.
                return m_initializeCommandList.ToArray();
            }
        }

        /// <summary>
        /// Duplicates are detected by full type name, so a second instance of an already listed
        /// class is ignored. pCommand must not be null.
        /// </summary>
        public void AddInitializeCommand(ICommand pCommand)
        {
            foreach (ICommand command in m_initializeCommandList)
            {
                if (command.GetType().FullName == pCommand.GetType().FullName)
                    return;
            }
            m_initializeCommandList.Add(pCommand);
        }

        /// <summary>  
        /// 获取或设置MDI主窗体  
        /// </summary>  
        public Form MdiForm
        {
            get
            {
                return m_MdiForm;
            }
            set { m_MdiForm = value; }
        }

        public IStyleGallery StyleGallery
        {
            get
            {
                return m_pStyleGallery;
            }
            set
            {
                m_pStyleGallery = value;
                // Also copied into the application, so both return the same gallery.
                m_pApplication.StyleGallery = value;
            }
        }

        /// <summary>  
        /// 获取或设置鹰眼窗口  
        /// </summary>  
        public IOverviewWindow OverviewWindow
        {
            get { return m_pOverviewWindow; }
            set { m_pOverviewWindow = value; }
        }

        /// <summary>  
        /// 获取或设置图层目录窗口  
        /// </summary>  
        public ITocWindow TocWindow
        {
            get { return m_pTocWindow; }
            set { m_pTocWindow = value; }
        }

        /// <summary>  
        /// 获取状态条  
        /// </summary>    
        public IStatusBar StatusBar
        {
            get
            {
                // Null until a bar manager is attached.
                if (m_pBarManager != null)
                {
                    return m_pBarManager.StatusBar;
                }
                return null;
            }
        }

        /// <summary>  
        /// 是否由图层拖动引起图层添加或删除事件  
        /// </summary> 
        public bool IsDragLayerCausedItemAddedOrDeletedEvent
        {
            get { return m_bIsDragLayerCausedItemAddedOrDeletedEvent; }
            set { m_bIsDragLayerCausedItemAddedOrDeletedEvent = value; }
        }

        public bool EditPropertiesWindow
        {
            get
            {
                return m_EditPropertiesWindow;
            }
            set { m_EditPropertiesWindow = value; }
        }

        public object ToolboxWorkspace
        {
            get
            {
                return m_pToolboxWorkspace;
            }
            set
            {
                m_pToolboxWorkspace = value;
                // Also copied into the application.
                m_pApplication.ToolboxWorkspace = value;
            }
        }

        #region MapControl Event
        private void GlobeControl_OnMouseMove(int button, int shift, int X, int Y)
        {
        }

        private void SceneControl_OnMouseMove(int button, int shift, int X, int Y)
        {
        }

        private void PageLayoutControl_OnMouseMove(int button, int shift, int X, int Y, double pageX, double pageY)
        {
        }

        private void PageLayoutControl_OnAfterDraw(object Display, int viewDrawPhase)
        {
            //根据活动的视图绘制状态刷新显示界面
            if (!m_bDelayEvents)
            {
                UpdateContent();
            }
        }

        /// <summary>
        /// The current cursor is saved for every button. Panning starts only for button 4, the
        /// middle button in the ArcObjects button mask, where 1 is left and 2 is right.
        /// </summary>
        private void MapControl_OnMouseDown(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            m_pCurrentCursor = Cursor.Current;
            if (button == 4)
            {
                IPoint ptTemp;
                IActiveView pAv = m_pApplication.ActiveView;
                // On a page layout, the click first picks the map frame under the point. A click
                // outside every frame returns without panning, and a different frame becomes the
                // focus map and is redrawn.
                if (pAv is IPageLayout)
                {
                    // 获取当前鼠标单击点处所在的数据视图
                    ptTemp = pAv.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                    IMap pMap = pAv.HitTestMap(ptTemp);
                    if (pMap == null)
                    {
                        return;
                    }
                    // 激活鼠标单击点下的数据视图
                    else if (pMap != pAv.FocusMap)
                    {
                        pAv.FocusMap = pMap;
                        pAv.Refresh();
                    }
                }

                ptTemp = pAv.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                pAv.ScreenDisplay.PanStart(ptTemp);
                Cursor.Current = m_pCursorMoveing;
                // The flag keeps the pan going in MapControl_OnMouseMove until mouse up or the
                // next after-draw.
                m_bInUse = true;
            }
        }

        private void MapControl_OnMouseMove(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            // Both the coordinate readout and pan moves need a map control hook and a bar manager;
            // without either, mouse moves do nothing here.
            if (m_pHook is IMapControl2 && m_pBarManager != null)
            {
                String mapPoint;
                //改变状态条显示地图坐标值  
                IActiveView activeView = (m_pHook as IMapControl2).ActiveView;
                //根据不同的坐标单位显示出不同的坐标格式.  
                if (activeView.ScreenDisplay.DisplayTransformation.Units == esriUnits.esriDecimalDegrees)
                {
                    // Geographic coordinates are shown as degrees, minutes and seconds. Other
                    // units use three decimals plus a unit name, so 1234.56789 metres appears as
                    // "1234.568" followed by the name for metres.
                    String x = ConverterDegreeToDMS(mapX);
                    String y = ConverterDegreeToDMS(mapY);
                    mapPoint = x + "  " + y;
                }
                else
                {
                    mapPoint = Math.Round(mapX, 3) + "  " + Math.Round(mapY, 3) + " " + ConverterMapUnit(activeView.ScreenDisplay.DisplayTransformation.Units);
                }
                m_pBarManager.DisplayStatusInfo(enumMessageType.地图鼠标位置, mapPoint);
                // The application's status bar is optional and gets the same text only when
                // present.
                if (Application.StatusBar != null) Application.StatusBar.BarMousePositionItem.Caption = mapPoint;
                if (m_bInUse)
                {
                    IPoint ptTemp = activeView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                    activeView.ScreenDisplay.PanMoveTo(ptTemp);
                }
            }
        }

        /// <summary>
        /// Ends a middle-button pan. PanStop returns the extent the drag reached, and that extent
        /// is applied and redrawn. A null result leaves the view as it was.
        /// </summary>
        private void MapControl_OnMouseUp(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            if (m_bInUse)
            {
                m_bInUse = false;
                Cursor.Current = m_pCurrentCursor;
                IActiveView activeView = m_pApplication.ActiveView;
                IEnvelope envelope = activeView.ScreenDisplay.PanStop();
                if (envelope != null)
                {
                    activeView.Extent = envelope;
                    activeView.Refresh();
                }
            }
        }

        private void MapControl_OnAfterDraw(object Display, int viewDrawPhase)
        {
            // Bar refreshes from redraws are skipped while events are delayed.
            if (!m_bDelayEvents)
            {
                UpdateContent();
                if (m_pCurrentTool != null)
                {
                    // Tools of this kind get the custom popup and are initialised again after
                    // every redraw.
                    if (m_pCurrentTool is IToolDifferentContextMenu)
                    {
                        m_pBarManager.SetCustomPopupContextMenu(m_pActiveMapControl);
                        (m_pCurrentTool as IToolContextMenu).Init();
                    }
                    //当前工具销毁不用再把工具指针设空
                    if (!(m_pCurrentTool as ICommand).Enabled)
                    {
                    }
                }
            }
            // Any redraw ends a pan in progress and restores the cursor. After that, mouse moves
            // stop calling PanMoveTo and mouse up no longer calls PanStop.
            if (m_bInUse)
            {
                m_bInUse = false;
                Cursor.Current = m_pCurrentCursor;
            }
        }
        #endregion

        /// <summary>
        /// The sign is removed first so truncation works on the magnitude. For example, -0.25 gives
        /// 0 degrees and 15 minutes; with the sign kept only on the integer part, "-0" would be
        /// lost. The result is "-0°15′00.00″".
        /// </summary>
        private String ConverterDegreeToDMS(double dDegree)
        {
            bool bNegative = false;
            if (dDegree < 0)
            {
                dDegree = -dDegree;
                bNegative = true;
            }

            int nDegree = (int)dDegree;
            // 30.5 degrees leaves a fraction of 0.5, which is 30 minutes with nothing left over,
            // giving "30°30′00.00″". The "00" and "00.00" formats pad minutes and seconds, so 5.5
            // seconds prints as "05.50".
            dDegree = (dDegree - nDegree) * 60;
            int nMinute = (int)dDegree;
            double dSecond = Math.Round((dDegree - nMinute) * 60, 2);

            String DMS = nDegree + "°" + nMinute.ToString("00") + "′" + dSecond.ToString("00.00") + "″";
            if (bNegative)
            {
                DMS = "-" + DMS;
            }
            return DMS;
        }

        /// <summary>
        /// Returns the Chinese name of a unit for the coordinate readout. Units not listed fall
        /// back to the same text as unknown units.
        /// </summary>
        private String ConverterMapUnit(esriUnits UnitType)
        {
            switch (UnitType)
            {
                case esriUnits.esriUnknownUnits: return "未知单位";
                case esriUnits.esriInches: return "英寸";
                case esriUnits.esriPoints: return "点";
                case esriUnits.esriFeet: return "英尺";
                case esriUnits.esriYards: return "码";
                case esriUnits.esriMiles: return "英里";
                case esriUnits.esriNauticalMiles: return "海里";
                case esriUnits.esriMillimeters: return "毫米";
                case esriUnits.esriCentimeters: return "厘米";
                case esriUnits.esriMeters: return "米";
                case esriUnits.esriKilometers: return "公里";
                case esriUnits.esriDecimalDegrees: return "度";
                case esriUnits.esriDecimeters: return "分米";
                default: return "未知单位";
            }
        }

        public ICommandLineWindow CommandLineWindow { get { return m_pCommandLineWindow; } set { m_pCommandLineWindow = value; } }

        #region ICommandLineManager

        /// <summary>
        /// A null argument is ignored. Otherwise the command line is created against the
        /// application before its events are wired and it is listed. Nothing checks for duplicates,
        /// so adding the same object twice doubles its event relays and its list entries.
        /// </summary>
        public void AddCommandLine(ICommandLine commandLine)
        {
            if (commandLine != null)
            {
                commandLine.OnCreate(m_pApplication);
                ICommandLineEvents commandLineEvents = commandLine as ICommandLineEvents;
                if (commandLineEvents != null)
                {
                    commandLineEvents.OnCommandLineStepChanged += new OnCommandLineStepChangedHandler(pCommandLineEvents_OnCommandLineStepChanged);
                    commandLineEvents.OnCommandLineFinished += new OnCommandLineFinishedHandler(pCommandLineEvents_OnCommandLineFinished);
                    commandLineEvents.OnCommandLineCanceled += new OnCommandLineCanceledStepHandler(pCommandLineEvents_OnCommandLineCanceled);
                }
                if (m_AllCommandLine != null)
                {
                    m_AllCommandLine.Add(commandLine);
                }
            }
        }

        /// <summary>
        /// The cancel, finish and step-change handlers all relay the same way: the window receives
        /// the command line, step and ByTool, with null as the object argument. Nothing is sent
        /// while no window is set.
        /// </summary>
        private void pCommandLineEvents_OnCommandLineCanceled(ICommandLine commandLine, int currentStep, bool ByTool)
        {
            if (m_pCommandLineWindow != null)
            {
                m_pCommandLineWindow.OnCommandLineStepChanged(commandLine, currentStep, null, ByTool);
            }
        }

        private void pCommandLineEvents_OnCommandLineFinished(ICommandLine commandLine, int currentStep, bool ByTool)
        {
            if (m_pCommandLineWindow != null)
            {
                m_pCommandLineWindow.OnCommandLineStepChanged(commandLine, currentStep, null, ByTool);
            }
        }

        private void pCommandLineEvents_OnCommandLineStepChanged(ICommandLine commandLine, int currentStep, object @object, bool ByTool)
        {
            if (m_pCommandLineWindow != null)
            {
                m_pCommandLineWindow.OnCommandLineStepChanged(commandLine, currentStep, null, ByTool);
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy. Entries added directly skip the OnCreate call
        /// and the event wiring done in AddCommandLine.
        /// </summary>
        public IList<ICommandLine> AllCommandLine { get { return m_AllCommandLine; } }

        /// <summary>
        /// Matching ignores case and surrounding spaces and checks both the full name and the short
        /// name. "  Line " matches a command line named "LINE". Every match is returned in
        /// registration order, and no match gives an empty list. The search name and both names of
        /// every entry must be non-null.
        /// </summary>
        public IList<ICommandLine> FindCommandLine(string commandLinName)
        {
            IList<ICommandLine> commandLinList = new List<ICommandLine>();
            if (m_AllCommandLine != null)
            {
                for (int i = 0; i < m_AllCommandLine.Count; i++)
                {
                    if (commandLinName.ToLower().Trim() == m_AllCommandLine[i].CommandLineName.ToLower().Trim ()||commandLinName.ToLower ().Trim ()==m_AllCommandLine[i].CommandLineShortName.ToLower().Trim())
                    {
                        commandLinList.Add(m_AllCommandLine[i]);
                    }
                }
            }
            return commandLinList;
        }

        /// <summary>
        /// Returns the first entry whose full name matches, ignoring case and surrounding spaces,
        /// or null when none does.
        /// </summary>
        public ICommandLine FindCommandLineByFullPath(string fullPath)
        {
            for (int i = 0; i < m_AllCommandLine.Count; i++)
            {
                ICommandLine cmdLine = m_AllCommandLine[i];
                if (cmdLine.CommandLineFullName.Trim().ToLower() == fullPath.Trim().ToLower())
                {
                    return cmdLine;
                }
            }
            return null;
        }
        public IList<ICommandCommandLine> FindCommandCommandLine(string commandCommandLineName)
        {
            // Unlike GetAllCommandCommandLine, this needs a bar manager and does not return null
            // without one.
            return m_pBarManager.FindCommandCommandLine(commandCommandLineName);
        }

        public IList<ICommandCommandLine> GetAllCommandCommandLine()
        {
            // Null until a bar manager is attached.
            if (m_pBarManager != null)
            {
                return m_pBarManager.GetAllCommandCommandLine();
            }
            return null;
        }
        /// <summary>
        /// 根据注册表改写命令行名称
        /// </summary>
        public void SetCommandLineNameByRegedit()
        {
            // Each object's names live under a subkey named after its full type name, for example
            // ...\CommandLines\My.Cmds.Line for type My.Cmds.Line.
            string regeditPath = @"SOFTWARE\ElredexGIS\ElredexMap\CommandLines\";
            for (int i = 0; i < m_AllCommandLine.Count; i++)
            {
                ICommandLine cmdLine = m_AllCommandLine[i];
                string regeditSubPath = regeditPath + cmdLine.GetType().FullName;
                // The key is opened read-only under HKEY_LOCAL_MACHINE.
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regeditSubPath, false);
                if (subKey != null)
                {
                    object value = subKey.GetValue("FullName");
                    if (value != null)
                    {
                        cmdLine.CommandLineName = value.ToString();
                    }
                    object shortname = subKey.GetValue("ShortName");
                    if (shortname != null)
                    {
                        cmdLine.CommandLineShortName = shortname.ToString();
                    }
                }
            }
            //设置CommandCommandLine的名称
            IList<ICommandCommandLine> commandCommandLines = GetAllCommandCommandLine();
            for (int i = 0; i < commandCommandLines.Count; i++)
            {
                ICommandCommandLine commandCommandLine = commandCommandLines[i];
                string regeditSubPath = regeditPath + commandCommandLine.GetType().FullName;
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regeditSubPath, false);
                if (subKey != null)
                {
                    object value = subKey.GetValue("FullName");
                    if (value != null)
                    {
                        commandCommandLine.CommandCommandLineFullName = value.ToString();
                    }
                    object shortname = subKey.GetValue("ShortName");
                    if (shortname != null)
                    {
                        commandCommandLine.CommandCommandLineShortName = shortname.ToString();
                    }
                }
            }
        }

        public ICommandLine CurrentCommandLine
        {
            get
            {
                // Reads and writes go straight to the application; the framework keeps no copy of
                // its own.
                if (m_pApplication != null)
                {
                    return m_pApplication.CurrentCommandLine;
                }
                return null;
            }
            set
            {
                if (m_pApplication != null)
                {
                    m_pApplication.CurrentCommandLine = value;
                }
            }
        }
        /// <summary>
        /// 记录命令行名称和简称到注册表中
        /// </summary>
        public void RecordCommandLineToRegedit()
        {
            //设置CommandLine的名称
            string regeditPath = @"SOFTWARE\ElredexGIS\ElredexMap\CommandLines\";
            // Writes the same FullName and ShortName values that SetCommandLineNameByRegedit
            // reads. A missing subkey is created.
            for (int i = 0; i < m_AllCommandLine.Count; i++)
            {
                ICommandLine cmdLine = m_AllCommandLine[i];
                string regeditSubPath = regeditPath + cmdLine.GetType().FullName;
                // Opening a key for writing under HKEY_LOCAL_MACHINE usually needs elevated
                // rights; without them the call throws.
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regeditSubPath, true);
                if (subKey == null)
                {
                    subKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(regeditSubPath);
                }
                if (subKey != null)
                {
                    // RegistryKey.SetValue throws on a null value, so both names must be set
                    // before recording.
                    subKey.SetValue("FullName", cmdLine.CommandLineName);
                    subKey.SetValue("ShortName", cmdLine.CommandLineShortName);
                }
            }
            //设置CommandCommandLine的名称
            IList<ICommandCommandLine> commandCommandLines = GetAllCommandCommandLine();
            for (int i = 0; i < commandCommandLines.Count; i++)
            {
                ICommandCommandLine commandCommandLine = commandCommandLines[i];
                string regeditSubPath = regeditPath + commandCommandLine.GetType().FullName;
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regeditSubPath, true);
                if (subKey == null)
                {
                    subKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(regeditSubPath);
                }
                if (subKey != null)
                {
                    subKey.SetValue("FullName", commandCommandLine.CommandCommandLineFullName);
                    subKey.SetValue("ShortName", commandCommandLine.CommandCommandLineShortName);
                }
            }
        }
        #endregion
        #region 复制地图文档函数
        public void AddMapMethod(IMapDocument pMapDoc, IMap pTargetMap, IHookHelperEx m_hookHelper, bool IsShowProgress)
        {
            // The progressor is taken even when progress is off, but it is used only when
            // IsShowProgress is true.
            IStepProgressor pStepPro = m_hookHelper.StepProgressor;
            //进度条显示
            if (IsShowProgress)
            {
                pStepPro.Show();
                //如果目标地图上已经有图层
                if (pTargetMap.LayerCount > 0)
                {
                    pStepPro.Message = "正在删除以前的图层,请等待...";
                }
            }
            // The source is the focus map of the document's page layout, and the target's old
            // contents are removed before anything is copied.
            IMap pCurMap = ((IActiveView)pMapDoc.PageLayout).FocusMap;
            pTargetMap.ClearLayers();
            //删除图表
            ITableCollection pTableCol = pTargetMap as ITableCollection;
            // Tables are removed from the last index down, so each removal leaves the lower
            // indices unchanged.
            for (int i = pTableCol.TableCount - 1; i >= 0; i--)
            {
                pTableCol.RemoveTable(pTableCol.get_Table(i));
            }

            IMapLayers pTargetLayers = pTargetMap as IMapLayers;
            IGraphicsContainer pCurGraphicsContainer = pCurMap as IGraphicsContainer;
            // With a map control hook, the map's own elements are cleared. With any other hook,
            // page layout elements are cleared except the map frame that holds the target map, so
            // the target stays on the page.
            if (m_hookHelper.Hook is IMapControl2)
            {
                ((IGraphicsContainer)pTargetMap).DeleteAllElements();
            }
            else
            {
                IGraphicsContainer pTargetGraphicsContainer = m_hookHelper.PageLayout as IGraphicsContainer;
                //删除目标地图上的所有Element
                pTargetGraphicsContainer.Reset();
                IElement pTargetElement = pTargetGraphicsContainer.Next();

                while (pTargetElement != null)
                {
                    if (pTargetElement is IMapFrame)
                    {
                        if (((IMapFrame)pTargetElement).Map != pTargetMap)
                        {
                            pTargetGraphicsContainer.DeleteElement(pTargetElement);
                        }
                    }

                    else
                    {
                        pTargetGraphicsContainer.DeleteElement(pTargetElement);
                    }
                    pTargetElement = pTargetGraphicsContainer.Next();

                }

            }

            ((IActiveView)pTargetMap).ContentsChanged();

            if (IsShowProgress)
            {
                pStepPro.Message = "开始加载图层,请等待...";
            }
            //复制IMap接口成员属性值到目标地图上
            pTargetMap.SpatialReference = pCurMap.SpatialReference;//设置当前地理坐标系
            pTargetMap.DistanceUnits = pCurMap.DistanceUnits;//距离单位
            pTargetMap.MapUnits = pCurMap.MapUnits;//地图坐标单位
            pTargetMap.ReferenceScale = pCurMap.ReferenceScale;//参考比例尺
            ((IActiveView)pTargetMap).ScreenDisplay.DisplayTransformation.Rotation = ((IActiveView)pCurMap).ScreenDisplay.DisplayTransformation.Rotation;//旋转度数
            pTargetMap.Description = pCurMap.Description;//地图文档的描述信息
            // A failure to set the scale is ignored, so the rest of the copy still runs.
            try
            {
                pTargetMap.MapScale = pCurMap.MapScale;
            }
            catch (Exception)
            {
            }
            pTargetMap.Name = pCurMap.Name;//当前地图文档的名称

            //复制当前地图中的所有Layer到目标地图上
            for (int i = 0; i < pCurMap.LayerCount; i++)
            {
                ILayer pLayer = pCurMap.get_Layer(i);
                if (IsShowProgress)
                {
                    pStepPro.Message = "正在加载" + pLayer.Name + ",请等待...";
                }
                m_hookHelper.DisplayStatusInfo("正在添加:" + pLayer.Name + "...");
                // DoEvents lets the progress and status text repaint between layers. It also lets
                // other queued UI events run in the middle of the copy.
                System.Windows.Forms.Application.DoEvents(); 
                pTargetLayers.InsertLayer(pLayer, false, i);
            }

            //复制当前地图中的Element到目标地图的Element
            pCurGraphicsContainer.Reset();
            IElement pElement = pCurGraphicsContainer.Next();
            // Elements are added at increasing indices, so they keep the source order.
            int elementIndex = 0;
            while (pElement != null)
            {
                ((IGraphicsContainer)pTargetMap).AddElement(pElement, elementIndex);
                elementIndex++;
                pElement = pCurGraphicsContainer.Next();
            }

            pTableCol = pCurMap as ITableCollection;
            IStandaloneTableCollection pStandaloneTableCol = pCurMap as IStandaloneTableCollection;

            //复制表到地图.
            for (int i = 0; i < pStandaloneTableCol.StandaloneTableCount; i++)
            {
                IStandaloneTable pStandaloneTable = pStandaloneTableCol.get_StandaloneTable(i);
                ((ITableCollection)pTargetMap).AddTable(pStandaloneTable as ITable);
            }

            //复制IActiveView接口成员属性值到目标地图上
            ((IActiveView)pTargetMap).Extent = ((IActiveView)pCurMap).Extent;
            ((IActiveView)(m_hookHelper.ActiveView.FocusMap)).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            // Hides the progressor after the extent is copied and the graphics phase is refreshed,
            // then clears the status text.
            if (IsShowProgress)
            {
                pStepPro.Hide();
            }
            m_hookHelper.DisplayStatusInfo("");
        }
        #endregion
    }
}
