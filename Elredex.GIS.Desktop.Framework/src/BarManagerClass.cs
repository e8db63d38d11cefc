/*
 * Builds DevExpress toolbars from XML through a builder from the current toolbar factory, turns
 * bar-item clicks into framework command events, saves and restores bar and dock-panel layout, and
 * finds command-line commands among the bar items. The constructor creates the builder and the two
 * popup menus. The Framework setter then gives the framework and both menus to the builder, and
 * the ToolbarContainer setter binds clicks and popups on the container. A click travels from the
 * DevExpress item through BarManagerClass_ItemClick, which raises OnItemClickEvent with the
 * ICommand stored in the item's Tag. RecordToolBarsState writes the layout to XML with
 * XmlSerializer, and InitialToolBarsState reads it back, matching bars by text and panels by
 * caption.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using ESRI.ArcGIS.SystemUI;

namespace Elredex.GIS.Desktop.Framework
{
    public class BarManagerClass : IBarManager, IBarManagerEvents
    {
        /// <summary>
        /// Raised once for each click on a bar item whose Tag is an ICommand; clicks on items
        /// without a command tag raise nothing.
        /// </summary>
        public event OnItemClickEventHandler OnItemClickEvent;

        public BarManagerClass()
        {
            m_pComponentOp = new ComponentOpClass();
            // m_pPopupMenu wraps the custom menu, so commands that CreateCommand gives a context
            // menu share the same DevExpress menu that Framework and ToolbarContainer later pass
            // to the builder and binder.
            m_pPopupMenu = new PopupMenuClass();
            m_pCustomPopupMenu = new PopupMenu();
            m_pDefaultPopupMenu = new PopupMenu();
            m_pPopupMenu.PopupMenu = m_pCustomPopupMenu;

            // The factory is fetched once here; the builder, the binder and the config file names
            // used later all come from it.
            m_pToolbarFactory = ToolbarFactories.GetCurrentFactory();
            m_pToolbarBuilder = m_pToolbarFactory.CreateToolbarBuilder();
        }

        /// <summary>
        /// FindCommandCommandLine and GetAllCommandCommandLine read items only when this value is a
        /// DevExpress BarManager, so they return empty lists until such a container is set.
        /// </summary>
        public object ToolbarContainer
        {
            get { return m_pToolbarContainer; }
            set
            {
                m_pToolbarContainer = value;

                //获得绑定工具条控件的绑定对象,将工具条项中的事件与类的事件相关联
                IToolbarBinder pBinder = m_pToolbarFactory.CreateToolbarBinder(m_pToolbarContainer);
                pBinder.BindItemClick(new ItemClickEventHandler(BarManagerClass_ItemClick));
                //绑定弹出式右键菜单的事件
                pBinder.BindPopupMenu(m_pDefaultPopupMenu, m_pCustomPopupMenu);
            }
        }

        public IStatusBar StatusBar
        {
            get { return m_pStatusBar; }
            set { m_pStatusBar = value; }
        }

        /// <summary>
        /// 当用户点击工具行中的项（按钮），先在本类中触发，再由本类触发类似Actionevent的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarManagerClass_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With no subscriber the click is dropped, and an item whose Tag is not an ICommand is
            // ignored as well.
            if (OnItemClickEvent != null)
            {
                if (e.Item != null)
                {
                    ICommand pCommand = e.Item.Tag as ICommand;
                    if (pCommand != null)
                    {
                        this.OnItemClickEvent(pCommand);
                    }
                }
            }
        }

        public ICommand FindCommand(string sCommandName)
        {
            return m_pToolbarBuilder.FindCommand(sCommandName);
        }

        public void CreateToolBar(string sXmlFileName)
        {
            // A null, empty or missing path falls back to the main-form UI config name from the
            // factory, joined to the startup folder with a backslash.
            if (string.IsNullOrEmpty(sXmlFileName) || (!File.Exists(sXmlFileName)))
            {
                sXmlFileName = System.Windows.Forms.Application.StartupPath + "\\" +
                               m_pToolbarFactory.GetConfigFile(ConfigType.MainFormUI);
            }
            // The builder decides which bars and commands exist afterwards; FindCommand and
            // ToolBars read from the builder.
            m_pToolbarBuilder.BuildToolbar(sXmlFileName);
        }

        public void CreateToolBar(XmlDocument xmlDocument)
        {
            m_pToolbarBuilder.BuildToolbar(xmlDocument);
        }

        /// <summary>
        /// The factory's toolbar-state file in the startup folder takes priority, and sXmlFileName
        /// is used only when that file is absent; if neither exists, nothing changes.
        /// </summary>
        public void InitialToolBarsState(string sXmlFileName, object dockManager)
        {
            string stateFile = System.Windows.Forms.Application.StartupPath + "\\" +
                               m_pToolbarFactory.GetConfigFile(ConfigType.ToolbarState);

            if (string.IsNullOrEmpty(stateFile) || (!File.Exists(stateFile)))
                stateFile = sXmlFileName;

            if (File.Exists(stateFile))
            {
                // The stream is closed right after deserializing, before any bar or panel is
                // touched.
                FileStream stream = new FileStream(stateFile, FileMode.Open);
                var xmlSerializer = new XmlSerializer(typeof(ToolBarsStateClass));
                var toolBarsConfig = xmlSerializer.Deserialize(stream) as ToolBarsStateClass;
                stream.Close();

                if (toolBarsConfig != null)
                {
                    //初始化工具条
                    {
                        if (toolBarsConfig.ToolBarStates != null)
                        {
                            IEnumToolBar pBarEnum = this.ToolBars;
                            pBarEnum.Reset();
                            IToolBar pBar = pBarEnum.Next();
                            while (pBar != null)
                            {
                                // Each enumerated bar takes the first saved state whose Text
                                // equals its own. Bars without a match keep their current state,
                                // and saved states without a bar are ignored.
                                for (int i = 0; i < toolBarsConfig.ToolBarStates.Count; i++)
                                {
                                    // Bar text is the join key, so renaming a bar in the UI XML
                                    // separates it from its saved state.
                                    if (((Bar)pBar.Bar).Text == toolBarsConfig.ToolBarStates[i].Text)
                                    {
                                        pBar.State = toolBarsConfig.ToolBarStates[i];
                                        break;
                                    }
                                }
                                pBar = pBarEnum.Next();
                            }
                        }
                    }
                }
                //初始化停靠窗口
                if (toolBarsConfig.WindowsDockState != null)
                {
                    for (int i = 0; i < toolBarsConfig.WindowsDockState.Count; i++)
                    {
                        WindowDockState dockState = toolBarsConfig.WindowsDockState[i];
                        string dockWindowCapiont = dockState.DockCapiont;
                        // When dockManager is not a DockManager, the saved panel states are
                        // skipped.
                        if (dockManager is DockManager)
                        {
                            for (int panelCount = (dockManager as DockManager).Panels.Count, panelIndex = 0; panelIndex < panelCount; panelIndex++)
                            {
                                DockPanel panel = (dockManager as DockManager).Panels[panelIndex];
                                // Every panel whose caption equals the saved DockCapiont gets the
                                // saved dock style, visibility, float location and size, so two
                                // panels with one caption both take the same state.
                                if (dockWindowCapiont == panel.Text)
                                {
                                    // Styles are stored as ints and cast back, so the saved
                                    // numbers must match the DockingStyle and DockVisibility
                                    // values used when they were recorded.
                                    panel.Dock = (DockingStyle)(dockState.DockingStyle);
                                    panel.Visibility = (DockVisibility)(dockState.Visability);
                                    panel.FloatLocation = dockState.FloatPoint;
                                    panel.FloatSize = dockState.FloatSize;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes every bar's State and, when dockManager is a DockManager, every panel's caption,
        /// visibility, dock style and float geometry to sXmlFileName. The StreamWriter replaces any
        /// earlier content, and the result is the format InitialToolBarsState reads.
        /// </summary>
        public void RecordToolBarsState(string sXmlFileName, object dockManager)
        {
            //保存工具栏状态信息
            IEnumToolBar pBarEnum = this.ToolBars;
            pBarEnum.Reset();
            ToolBarsStateClass wConfig = new ToolBarsStateClass();
            IToolBar pBar = pBarEnum.Next();
            ToolBarState stateInfo;
            while (pBar != null)
            {
                stateInfo = pBar.State;
                wConfig.ToolBarStates.Add(stateInfo);
                pBar = pBarEnum.Next();
            }

            //保存停靠窗口状态信息
            //公共对象和工具
            if (dockManager is DockManager)
            {
                int panelCount = (dockManager as DockManager).Panels.Count;
                for (int panelIndex = 0; panelIndex < panelCount; panelIndex++)
                {
                    DockPanel panel = (dockManager as DockManager).Panels[panelIndex];
                    // The local is filled field by field without new, which compiles only because
                    // WindowDockState is a struct, so all five fields must stay assigned before it
                    // is added.
                    WindowDockState dockState;
                    dockState.DockCapiont = panel.Text;
                    dockState.Visability = ((int)panel.Visibility);
                    dockState.DockingStyle = ((int)panel.Dock);
                    dockState.FloatPoint = panel.FloatLocation;
                    dockState.FloatSize = panel.FloatSize;
                    wConfig.WindowsDockState.Add(dockState);
                }
            }

            //保存状态信息到文件
            TextWriter writer = new StreamWriter(sXmlFileName);
            var xmlSerializer = new XmlSerializer(typeof(ToolBarsStateClass));
            xmlSerializer.Serialize(writer, wConfig);
            writer.Close();
        }

        public void RefreshToolBar()
        {
            m_pToolbarBuilder.RefreshToolBar();
        }
        /// <summary>
        /// Each call returns a new enumerator over the toolbar builder's toolbar list, which
        /// callers must Reset before reading.
        /// </summary>
        public IEnumToolBar ToolBars
        {
            get
            {
                return m_pToolbarBuilder.Toolbars;
            }
        }
        /// <summary>
        /// This property can only be set. The builder is initialized here with the framework and
        /// both popup menus, and CreateCommand returns null until this has been set.
        /// </summary>
        public IFramework Framework
        {
            set
            {
                m_pFramework = value;
                m_pToolbarBuilder.Initialize(m_pFramework, m_pDefaultPopupMenu, m_pCustomPopupMenu);
            }
        }

        /// <summary>
        /// 主窗口中状态信息
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="sInfo"></param>
        public void DisplayStatusInfo(enumMessageType messageType, string sInfo)
        {
            // Three message types update the matching status-bar text (map position, page position
            // and tooltip), each only when a status bar has been assigned; the other two types are
            // accepted and ignored.
            switch (messageType) 
            {
                case enumMessageType.地图鼠标位置:
                    if (m_pStatusBar != null)
                    {
                        m_pStatusBar.MapPositionMessage = sInfo;
                    }
                    break;
                case enumMessageType.视图鼠标位置:
                    if (m_pStatusBar != null)
                    {
                        m_pStatusBar.PagePositionMessage = sInfo;
                    }
                    break;
                case enumMessageType.工具提示:
                    if (m_pStatusBar != null)
                    {
                        m_pStatusBar.ToolTipMessage = sInfo;
                    }
                    break;
                case enumMessageType.进度信息:
                    break;
                case enumMessageType.其他:
                    break;
            }
        }

        public void UpdateContent(ITool pCurrentTool)
        {
            m_pToolbarBuilder.UpdateContent(pCurrentTool);
        }

        public void UpdateContent(string sToolName)
        {
            m_pToolbarBuilder.UpdateContent(sToolName);
        }

        public void SetCustomPopupContextMenu(System.Windows.Forms.Control pControl)
        {
            m_pToolbarBuilder.SetCustomPopupContextMenu(pControl);
        }

        public void SetDefaultPopupContextMenu(System.Windows.Forms.Control pControl)
        {
            m_pToolbarBuilder.SetDefaultPopupContextMenu(pControl);
        }

        public void RegisterControlWithPopupContext(IControlContextMenu pControlContextMenu)
        {
            m_pToolbarBuilder.RegisterControlWithPopupContext(pControlContextMenu);
        }

        /// <summary>
        /// 查找所有名字为commandCommandLineName的命令或命令所在的类的名字
        /// </summary>
        /// <param name="commandCommandLineName">要查找的命名名或类名</param>
        /// <returns></returns>
        public IList<ICommandCommandLine> FindCommandCommandLine(string commandCommandLineName)
        {
            IList<ICommandCommandLine> list = new List<ICommandCommandLine>();
            BarManager barMgr = m_pToolbarContainer as BarManager;
            if (barMgr != null)
            {
                for (int i = 0; i < barMgr.Items.Count; i++)
                {
                    BarItem barItem = barMgr.Items[i];
                    if (barItem != null)
                    {
                        object tag = barItem.Tag;
                        // An item counts only when its Tag is an ICommand that also implements
                        // ICommandCommandLine.
                        if (tag is ICommand)
                        {
                            if (tag is ICommandCommandLine)
                            {
                                string commandCommandLine = (tag as ICommandCommandLine).CommandCommandLineFullName;
                                string commandShortCommandLine = (tag as ICommandCommandLine).CommandCommandLineShortName;
                                if ((commandCommandLine.Trim().ToLower() == commandCommandLineName.Trim().ToLower())  ||
                                     ( commandShortCommandLine.Trim().ToLower() == commandCommandLineName.Trim().ToLower()))
                                {
                                    // Only the first matching item of each command class is kept,
                                    // because several bar items can carry commands of the same
                                    // type.
                                    if (!IsCommandCommandLineNameInList(tag as ICommandCommandLine,list))
                                    {
                                        list.Add(tag as ICommandCommandLine);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取所有实现ICommandCommandLine接口的命令
        /// </summary>
        /// <returns></returns>
        public IList<ICommandCommandLine> GetAllCommandCommandLine()
        {
            IList<ICommandCommandLine> list = new List<ICommandCommandLine>();
            BarManager barMgr = m_pToolbarContainer as BarManager;
            if (barMgr != null)
            {
                for (int i = 0; i < barMgr.Items.Count; i++)
                {
                    BarItem barItem = barMgr.Items[i];
                    if (barItem != null)
                    {
                        object tag = barItem.Tag;
                        if (tag is ICommand)
                        {
                            if (tag is ICommandCommandLine)
                            {
                                if (!IsCommandCommandLineNameInList(tag as ICommandCommandLine, list))
                                {
                                    list.Add(tag as ICommandCommandLine);
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 判断对象commandCommandLineName所在类是否已经存在于list中
        /// </summary>
        /// <param name="commandCommandLineName"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool IsCommandCommandLineNameInList(ICommandCommandLine commandCommandLineName, IList<ICommandCommandLine> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (commandCommandLineName.GetType().FullName.ToLower().Trim() == list[i].GetType().FullName.ToLower().Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null without logging when Framework is unset. Otherwise it loads the assembly
        /// through the component helper, instantiates typeName, and logs through ErrorLog when the
        /// file is missing or the instance is not an ICommand.
        /// </summary>
        internal ICommand CreateCommand(string assemblyFile, string typeName)
        {
            ICommand pCommand = null;
            if (m_pFramework != null)
            {
                // An absolute path is taken as is; anything else is taken relative to the startup
                // folder.
                if (!Path.IsPathRooted(assemblyFile))
                {
                    assemblyFile = System.Windows.Forms.Application.StartupPath + "\\" + assemblyFile;
                }
                if (File.Exists(assemblyFile))
                {
                    System.Reflection.Assembly pAssembly = m_pComponentOp.LoadAssembly(assemblyFile);
                    if (pAssembly != null)
                    {
                        pCommand = m_pComponentOp.CreateInstance(pAssembly, typeName) as ICommand;
                    }

                    if (pCommand != null)
                    {
                        // OnCreate receives the framework's Hook before the command is returned,
                        // so callers get a command that is already hooked.
                        pCommand.OnCreate(m_pFramework.Hook);

                        // Commands that expose a context menu get the shared wrapper around the
                        // custom popup menu.
                        if (pCommand is IToolContextMenu)
                        {
                            (pCommand as IToolContextMenu).PopupMenu = m_pPopupMenu;
                        }
                    }
                    else
                    {
                        Elredex.Framework.ErrorLog.WriteErrorLog("null", null, "创建" + assemblyFile + "中的类" + typeName + "失败");
                    }
                }
                else
                {
                    Elredex.Framework.ErrorLog.WriteErrorLog("null", null, assemblyFile + "文件不存在!");
                }
            }

            return pCommand;
        }

        private object m_pToolbarContainer = null;
        private IToolbarFactory m_pToolbarFactory;
        private IToolbarBuilder m_pToolbarBuilder;
        private IFramework m_pFramework = null;
        /// <summary>
        /// Given to IToolContextMenu commands; it points at m_pCustomPopupMenu from construction
        /// on.
        /// </summary>
        private IPopupMenu m_pPopupMenu = null;
        private IComponentOp m_pComponentOp = null;
        /// <summary>
        /// The custom and default menus are shared with the builder through Framework and with the
        /// binder through ToolbarContainer.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu m_pCustomPopupMenu = null;
        private DevExpress.XtraBars.PopupMenu m_pDefaultPopupMenu = null;
        private IStatusBar m_pStatusBar = null;
    }
}
