/*
 * Builds DevExpress menus, toolbars and context menus for the framework from an XML layout, then
 * keeps them in step with the ArcGIS command objects behind them. BuildToolbar walks the root's
 * menu-bar and toolbar nodes, creating or reusing a Bar for each one and handing it to ReadBar.
 * ReadBar calls ReadBarItems recursively, which creates each command through the framework's bar
 * manager, wraps it in a BarItem (CreateBarItem picks the kind) and links it under its parent bar
 * or submenu. Every command item keeps its command in Tag, and FindCommand, RefreshToolBar and
 * both UpdateContent overloads read that Tag back to set enabled, checked and permission-based
 * visibility. Initialize must run first, because every other method uses the stored framework and
 * the popup menus come from its parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ESRI.ArcGIS.SystemUI;
using Elredex.Framework;


namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 构建工具条
    /// </summary>
    public class XtraToolbarBuilder : IToolbarBuilder
    {
        /// <summary>
        /// Set by Initialize; nearly every method reaches the DevExpress BarManager through its
        /// BarManager.ToolbarContainer, and does nothing when that object is not a BarManager.
        /// </summary>
        private IFramework m_pFramework;
        /// <summary>
        /// Holds one ToolBarClass record per menu bar or new toolbar, in the order BuildToolbar
        /// read them; the Toolbars property enumerates this list.
        /// </summary>
        private IList m_pToolBarList = new ArrayList();//记录工具条列表
        /// <summary>
        /// Context menu that ReadBarItems fills with items marked 右键菜单 and that
        /// SetDefaultPopupContextMenu attaches to controls; null when the first Initialize
        /// parameter is not a PopupMenu.
        /// </summary>
        private PopupMenu m_pDefaultPopupMenu;
        /// <summary>
        /// Context menu that SetCustomPopupContextMenu attaches; nothing in this class adds items
        /// to it.
        /// </summary>
        private PopupMenu m_pCustomPopupMenu;

        #region IToolbarBuilder 成员

        /// <summary>
        /// 框架
        /// </summary>
        public void Initialize(IFramework pFramework, params object[] parameters)
        {
            // The framework must be stored before any build or update call, since those calls
            // reach the BarManager through it.
            this.m_pFramework = pFramework;
            // The parameters are positional: index 0 is the default popup, index 1 the custom one.
            // Passing fewer than two throws, and a wrong type leaves the field null.
            this.m_pDefaultPopupMenu = parameters[0] as PopupMenu;
            this.m_pCustomPopupMenu = parameters[1] as PopupMenu;
        }

        /// <summary>
        /// 工具条枚举接口
        /// </summary>
        public IEnumToolBar Toolbars
        {
            get
            {
                // A new enumerator wrapper is made on each read, so every caller starts from the
                // first recorded toolbar.
                EnumToolBarClass pToolBars = new EnumToolBarClass();
                pToolBars.Enumerator = m_pToolBarList.GetEnumerator();
                return pToolBars;
            }
        }

        /// <summary>
        /// 构建工具条，包括菜单条
        /// </summary>
        /// <param name="xmlFile">工具条配置文件的路径</param>
        public void BuildToolbar(string xmlFile)
        {
            // Loading is split from building so that a missing or malformed file ends in a message
            // box instead of an exception reaching the caller.
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, the loader does not fetch any external DTD or entity the file
            // refers to.
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.Load(xmlFile);
            }
            catch
            {
                XtraMessageBox.Show("检查文件" + xmlFile + "是否存在或文件是否符合插件标准!");
                // Returning here means nothing is built and no toolbar records are added.
                return;
            }
            BuildToolbar(xmlDocument);
        }

        /// <summary>
        /// 构建工具条，包括菜单条
        /// </summary>
        /// <param name="xmlDocument">XML文档</param>
        public void BuildToolbar(XmlDocument xmlDocument)
        {
            // Without a DevExpress BarManager, the whole document is skipped silently.
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null)
            {
                XmlElement toolbarMenus = xmlDocument.DocumentElement;//<?xml version="1.0" ?> <工具条与菜单> <菜单条> <Menu>

                // pBar is not reset inside the loop. A root child whose name matches neither
                // branch below still reaches ReadBar with the bar left from the previous child.
                Bar pBar = null;//建立一个主菜单
                for (int i = 0; i < toolbarMenus.ChildNodes.Count; i++)//循环工具条配置文件得XML节点
                {
                    XmlNode toolbarNode = toolbarMenus.ChildNodes[i];//获取工具条XML节点
                    // ToLower has no effect on these Chinese element names, so the comparison is
                    // effectively exact.
                    if (toolbarNode.Name.ToLower() == "菜单栏")
                    {
                        // Only one main menu bar is ever created; later menu-bar nodes, or later
                        // calls, add their items to the existing one.
                        if (barManager.MainMenu == null)
                        {
                            pBar = new Bar();
                            barManager.Bars.Add(pBar);
                            barManager.MainMenu = pBar;
                            pBar.OptionsBar.DisableClose = false;
                            pBar.OptionsBar.AllowQuickCustomization = false;
                            pBar.OptionsBar.DrawDragBorder = false;
                            pBar.OptionsBar.MultiLine = true;
                            pBar.OptionsBar.RotateWhenVertical = false;
                            pBar.DockStyle = BarDockStyle.Top;
                            pBar.DockRow = 0;
                            pBar.DockCol = 0;
                        }
                        else
                        {
                            pBar = barManager.MainMenu;
                        }
                        // A record is added each time a menu-bar node is read, even when the bar
                        // itself was reused.
                        IToolBar pToolBar = new ToolBarClass();
                        pToolBar.Bar = pBar;
                        pToolBar.IsMainMenu = true;
                        m_pToolBarList.Add(pToolBar);
                    }
                    else if (toolbarNode.Name.ToLower() == "工具栏")
                    {
                        // Starts as an empty string and never becomes null, so the lookup below
                        // always runs, with "" when the node has no 名称 attribute.
                        string toolBarName = "";
                        for (int j = 0; j < toolbarNode.Attributes.Count; j++)
                        {
                            XmlAttribute oAttr = toolbarNode.Attributes[j];
                            if (oAttr.Name.ToLower() == "名称")
                            {
                                toolBarName = oAttr.Value;
                                break;
                            }
                        }

                        if (toolBarName != null)
                        {
                            // An existing bar with this name is reused. No new record is added,
                            // but ReadBar still appends the node's items to it.
                            pBar = barManager.Bars[toolBarName];
                        }

                        if (pBar == null)
                        {
                            pBar = new Bar();
                            barManager.Bars.Add(pBar);
                            pBar.OptionsBar.AllowQuickCustomization = false;//是否允许改变工具栏位置
                            // A generated unique name is set first; ReadBarAttribute may overwrite
                            // it with the 名称 value.
                            pBar.BarName = barManager.GetNewBarName();//唯一有效
                            pBar.DockCol = 0;
                            // The bar was just added, so it gets a row index past every existing
                            // row and sits below them, unless a 行 attribute sets another row.
                            pBar.DockRow = barManager.Bars.Count;
                            pBar.FloatSize = new Size(288, 24);//浮动时大小
                            ReadBarAttribute(pBar, toolbarNode);
                            // Forces a docked position at the top when the attributes left the bar
                            // floating or undocked.
                            if (pBar.DockStyle == BarDockStyle.None)
                            {
                                pBar.DockStyle = BarDockStyle.Top;
                            }
                            IToolBar pToolBar = new ToolBarClass();
                            pToolBar.Bar = pBar;
                            pToolBar.IsMainMenu = false;
                            // This exact bar name marks the toolbar as the TOC context menu in its
                            // record.
                            if (toolBarName == "TOC右键菜单")
                            {
                                pToolBar.IsTocMenu = true;
                            }
                            m_pToolBarList.Add(pToolBar);
                        }
                    }
                    if (pBar != null)
                        ReadBar(pBar, toolbarNode);//创建工具条
                }
            }
        }

        /// <summary>
        /// 根据命令名查找一个命令，利用查找命令还可以实现模块间交互的目的
        /// 不在默认构建连接中的模块与其他模块通过此方式交互
        /// </summary>
        /// <param name="commandName">命令名</param>
        public ICommand FindCommand(string commandName)
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null)
            {
                // Looks up by item Name; for command items that Name is the command's Name, set in
                // CreateBarItem or ReadBarItems.
                BarItem barItem = barManager.Items[commandName];
                // Submenus and other items whose Tag holds no command give null.
                if (barItem != null && barItem.Tag is ICommand)
                {
                    return barItem.Tag as ICommand;
                }
            }
            return null;
        }

        /// <summary>
        /// 刷新工具条
        /// </summary>
        public void RefreshToolBar()
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null)
            {
                // Only command-backed items are touched; their visibility follows the login user's
                // permission for the command's full type name.
                foreach (BarItem barItem in barManager.Items)//更改工具栏bar条标题
                {
                    ICommand pCommand = barItem.Tag as ICommand;
                    if (pCommand != null)
                    {
                        ResetBarItemVisibility(barItem, pCommand.GetType().FullName);
                    }
                }
                ResetBarManagerCategoryVisibility(barManager);
            }
        }

        /// <summary>
        /// 更新工具条的内容,以实现刷新工具条的目的
        /// </summary>
        /// <param name="pCurrentTool">当前工具</param>
        public void UpdateContent(ITool pCurrentTool)
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null)
            {
                // Set on every pass of the loop below, from Tag or from FindCommand, so a value
                // never carries over from the previous item.
                ICommand pCommand = null;
                //记录当前工具的名字
                string currentToolName = string.Empty;
                if (pCurrentTool != null)
                {
                    // The current tool's command Name is the key that marks which button is shown
                    // pressed.
                    currentToolName = (pCurrentTool as ICommand).Name;
                }
                for (int i = 0; i < barManager.Items.Count; i++)
                {
                    BarItem barItem = barManager.Items[i];//遍历所有Bar项
                    if (barItem.Tag != null)
                    {
                        pCommand = barItem.Tag as ICommand;
                    }
                    else //如果没有设置Tag属性
                    {
                        // Falls back to a lookup by the item's own Name; this finds a command only
                        // if the item that name resolves to has one in its Tag.
                        pCommand = FindCommand(barItem.Name);
                    }
                    if (pCommand != null)
                    {
                        // Enabled is copied from the command on every update, so commands that
                        // change state show it after the next call.
                        barItem.Enabled = pCommand.Enabled;
                        ResetBarItemVisibility(barItem, pCommand.GetType().FullName);
                    }
                    // Only button-type commands get pressed or unpressed; edit and static items
                    // keep their style.
                    if (pCommand is IBarButtonItem)//工具
                    {
                        BarButtonItem barButtonItem = barItem as BarButtonItem;
                        if (barButtonItem != null)
                        {
                            // Example: if the current tool is named "Pan", the Pan button is shown
                            // pressed; a Zoom button is pressed only if its command reports
                            // Checked, otherwise it is reset to a plain, raised button.
                            if (pCommand.Name == currentToolName)//当前工具
                            {
                                barButtonItem.ButtonStyle = BarButtonStyle.Check;
                                barButtonItem.Down = true;
                            }
                            else if (pCommand.Checked)
                            {
                                barButtonItem.ButtonStyle = BarButtonStyle.Check;
                                barButtonItem.Down = true;
                            }
                            else
                            {
                                barButtonItem.ButtonStyle = BarButtonStyle.Default;
                                barButtonItem.Down = false;
                            }
                        }
                    }
                }
                ResetBarManagerCategoryVisibility(barManager);
            }
        }
        /// <summary>
        /// Same update as the overload above, but for one item found by name, with the current tool
        /// read from the framework instead of passed in.
        /// </summary>
        public void UpdateContent(string toolName)
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null)
            {
                // Looks up a single item by name; when no item has that name, only the category
                // reset below runs.
                BarItem barItem = barManager.Items[toolName];//遍历所有Bar项
                if (barItem != null)
                {
                    ICommand pCommand = barItem.Tag as ICommand;
                    if (pCommand != null)
                    {
                        barItem.Enabled = pCommand.Enabled;
                        ResetBarItemVisibility(barItem, pCommand.GetType().FullName);
                    }
                    if (pCommand is IBarButtonItem)//工具
                    {
                        string m_sFrameworkCommand = string.Empty;
                        // With no framework or no current tool, the name stays empty and only the
                        // command's Checked flag decides whether the button is pressed.
                        if (m_pFramework != null)
                        {
                            if (m_pFramework.CurrentTool != null)
                            {
                                m_sFrameworkCommand = (m_pFramework.CurrentTool as ICommand).Name;
                            }
                        }
                        BarButtonItem barButtonItem = barItem as BarButtonItem;
                        if (barButtonItem != null)
                        {
                            if (pCommand.Name == m_sFrameworkCommand)//当前工具
                            {
                                barButtonItem.ButtonStyle = BarButtonStyle.Check;
                                barButtonItem.Down = true;
                            }
                            else if (pCommand.Checked)
                            {
                                barButtonItem.ButtonStyle = BarButtonStyle.Check;
                                barButtonItem.Down = true;
                            }
                            else
                            {
                                barButtonItem.ButtonStyle = BarButtonStyle.Default;
                                barButtonItem.Down = false;
                            }
                        }
                    }
                }
                ResetBarManagerCategoryVisibility(barManager);
            }
        }

        /// <summary>
        /// 设置某个空间的定制右键菜单
        /// </summary>
        /// <param name="pControl">需要设置的控件</param>
        public void SetCustomPopupContextMenu(Control pControl)
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            // Attaches the custom popup given to Initialize; if that was not a PopupMenu, the
            // control gets a null menu.
            if (barManager != null)
                barManager.SetPopupContextMenu(pControl, this.m_pCustomPopupMenu);
        }

        /// <summary>
        /// 设置某个空间的右键菜单
        /// </summary>
        /// <param name="pControl">需要设置的控件</param>
        public void SetDefaultPopupContextMenu(Control pControl)
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null)
                barManager.SetPopupContextMenu(pControl, this.m_pDefaultPopupMenu);
        }

        /// <summary>
        /// 在右键菜单上注册继承了左键菜单的右键菜单控件
        /// </summary>
        /// <param name="pControlContextMenu">继承了左键菜单的右键菜单控件</param>
        public void RegisterControlWithPopupContext(IControlContextMenu pControlContextMenu)
        {
            BarManager barManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            if (barManager != null && pControlContextMenu != null && pControlContextMenu.ContextMenuControl != null)
            {
                // Each registered control gets its own new PopupMenu, so items added by one
                // control do not appear in another's menu.
                IPopupMenu pPopupMenu = new PopupMenuClass();
                PopupMenu pMenu = new PopupMenu();
                // The menu must be tied to the BarManager before use, or it never appears on
                // right-click.
                pMenu.Manager = barManager;//一定要加，否则右键菜单不显示
                pPopupMenu.PopupMenu = pMenu;
                pControlContextMenu.PopupMenu = pPopupMenu;
                // Init runs after the wrapper is assigned, so the control can fill the menu
                // through pControlContextMenu.PopupMenu before it is bound to the control.
                pControlContextMenu.Init();
                barManager.SetPopupContextMenu(pControlContextMenu.ContextMenuControl, pMenu);
            }
        }
        #endregion

        /// <summary>
        /// 读取每一个工具条的配置
        /// </summary>
        /// <param name="pBar">工具条</param>
        /// <param name="pNode">工具条配置项节点</param>
        private void ReadBar(Bar pBar, XmlNode pNode)
        {
            // Only 工具 children create items; 选项 nodes are read past, and other names are ignored.
            for (int i = 0; i < pNode.ChildNodes.Count; i++)
            {
                XmlNode oNode = pNode.ChildNodes[i];
                if (oNode.Name.ToLower() == "选项")
                {
                }
                else if (oNode.Name.ToLower() == "工具")//工具栏
                {
                    // Top-level items start with bParentPop false, which allows them into the
                    // default context menu.
                    ReadBarItems(pBar, oNode, false);//每条工具条，读取菜单栏
                }
            }
        }

        /// <summary>
        /// 读取工具条的属性
        /// </summary>
        /// <param name="pBar">工具条</param>
        /// <param name="pBarNode">工具条配置项节点</param>
        private void ReadBarAttribute(Bar pBar, XmlNode pBarNode)
        {
            // Attributes apply in document order, so a later one of the same kind would win.
            // Unknown attribute names are ignored.
            for (int i = 0; i < pBarNode.Attributes.Count; i++)
            {
                XmlAttribute oAttr = pBarNode.Attributes[i];
                switch (oAttr.Name.ToLower())
                {
                    case "名称":
                        pBar.BarName = oAttr.Value;
                        break;
                    case "标题":
                        pBar.Text = oAttr.Value;
                        break;
                    case "行":
                        // short.Parse and bool.Parse throw on values that are not numbers or
                        // "true"/"false", and nothing here catches the exception, so it leaves
                        // BuildToolbar. Example: 行="2" docks the bar on row 2.
                        pBar.DockRow = short.Parse(oAttr.Value);
                        break;
                    case "列":
                        pBar.DockCol = short.Parse(oAttr.Value);
                        break;
                    case "显示":
                        pBar.Visible = bool.Parse(oAttr.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 读取具体每个工具条上的Item项
        /// </summary>
        /// <param name="items">Object指可以是工具条，菜单条等</param>
        /// <param name="pNode">工具条配置项节点</param>
        private void ReadBarItems(Object items, XmlNode pNode, bool bParentPop)
        {
            // Items are only built when the framework exists and holds a DevExpress BarManager.
            if (m_pFramework == null || !(m_pFramework.BarManager.ToolbarContainer is BarManager))
                return;
            // Comment nodes are skipped here, so comments inside the XML never become items.
            if (pNode.NodeType.Equals(XmlNodeType.Comment))//注释节点
                return;
            BarManager pBarManager = m_pFramework.BarManager.ToolbarContainer as BarManager;
            //离散属性值                
            int iSubType = 0;//SubType
            // Each known attribute goes into a fixed slot: 0 名称, 1 标题, 2 分组, 3 显示, 4 路径, 5 类名, 6
            // 子类, 7 右键菜单, 8 快捷键, 9 初始加载, 10 图片, 11 提示. A missing attribute leaves its slot null.
            string[] sPropertyValue = new string[12];
            for (int i = 0; i < pNode.Attributes.Count; i++)
            {
                XmlAttribute oAttr = pNode.Attributes[i];
                switch (oAttr.Name.ToLower())
                {
                    case "名称":
                        sPropertyValue[0] = oAttr.Value;
                        break;
                    case "标题":
                        sPropertyValue[1] = oAttr.Value;
                        break;
                    case "分组":
                        sPropertyValue[2] = oAttr.Value;
                        break;
                    case "显示":
                        sPropertyValue[3] = oAttr.Value;
                        break;
                    case "路径":
                        sPropertyValue[4] = oAttr.Value;
                        break;
                    case "类名":
                        sPropertyValue[5] = oAttr.Value;
                        break;
                    case "子类":
                        sPropertyValue[6] = oAttr.Value;
                        break;
                    case "右键菜单":
                        sPropertyValue[7] = oAttr.Value;
                        break;
                    case "快捷键":
                        sPropertyValue[8] = oAttr.Value;
                        break;
                    case "初始加载":
                        sPropertyValue[9] = oAttr.Value;
                        break;
                    case "图片":
                        sPropertyValue[10] = oAttr.Value;
                        break;
                    case "提示":
                        sPropertyValue[11] = oAttr.Value;
                        break;
                    default:
                        break;
                }
            }
            ICommand command = null;
            #region 创建命令
            // A command is created only when both 路径 and 类名 are given; otherwise the node can
            // still become a plain submenu.
            if (sPropertyValue[4] != null && sPropertyValue[5] != null)
            {
                try
                {
                    command = (m_pFramework.BarManager as BarManagerClass).CreateCommand(sPropertyValue[4], sPropertyValue[5]);
                    if (sPropertyValue[6] != null && command != null)//SubType
                    {
                        try
                        {
                            // Example: 子类="3" sets sub-type 3 on the command. A value that is not
                            // a number, or a command that does not take a sub-type, is logged and
                            // the command is still used.
                            iSubType = int.Parse(sPropertyValue[6]);
                            (command as ICommandSubType).SetSubType(iSubType);
                        }
                        catch
                        {
                            string[] s = new string[] { "创建", sPropertyValue[4], "中的类", sPropertyValue[5], "的子命令设置失败" };
                            ErrorLog.WriteErrorLog("null", null, string.Concat(s));
                        }
                    }
                    if (sPropertyValue[9] != null && command != null)
                    {
                        bool bInitialize = false;//初始化加载
                        try
                        {
                            // A value that is not "true"/"false" is ignored, so the command is not
                            // queued for start-up loading.
                            bInitialize = bool.Parse(sPropertyValue[9]);
                        }
                        catch
                        {

                        }
                        if (bInitialize)
                            m_pFramework.AddInitializeCommand(command);

                    }
                }
                catch (Exception ex)
                {
                    string[] s = new string[] { "创建", sPropertyValue[4], "中的类", sPropertyValue[5], "失败" };
                    ErrorLog.WriteErrorLog("null", ex, string.Concat(s));
                    // When the command cannot be created, the whole node and all of its children
                    // are skipped.
                    return;
                }
            }
            #endregion
            #region 创建BarItem
            BarItem barItem = null;//创建工具条上的Item
            // Needs a name or a command. A leaf node with only a name still produces nothing,
            // because CreateBarItem returns null without a command.
            if (sPropertyValue[0] != null || command != null)//工具名称不为空 
            {
                if (command != null)
                {
                    // The command's own Name replaces the 名称 attribute, so FindCommand looks items
                    // up by command name.
                    sPropertyValue[0] = command.Name;
                }
                if (barItem == null)
                {
                    BarManagerCategory barManagerCategory = null;
                    string sCategoryName = "";
                    // A node with children becomes a submenu. Its Tag holds the command, which may
                    // be null, and 名称 is not copied onto it when there is no command.
                    if (pNode.ChildNodes.Count > 0)
                    {
                        barItem = new BarSubItem();
                        barItem.Tag = command;
                        if (command != null)
                        {
                            barItem.Name = command.Name;
                        }
                        if (items is Bar)//分组
                        {
                            // Submenus directly on a bar go in the shared 弹出式菜单 category, which is
                            // created on first use.
                            barManagerCategory = pBarManager.Categories["弹出式菜单"];
                            if (barManagerCategory == null)
                            {
                                barManagerCategory = new BarManagerCategory("弹出式菜单", Guid.NewGuid());
                                pBarManager.Categories.Add(barManagerCategory);
                            }
                            barItem.Category = barManagerCategory;
                        }
                        else if (items is BarSubItem)
                        {
                            // Nested submenus are grouped under a category named after the parent
                            // submenu's caption, created when missing.
                            sCategoryName = (items as BarSubItem).Caption;
                            barManagerCategory = pBarManager.Categories[sCategoryName];
                            if (barManagerCategory == null)
                            {
                                barManagerCategory = new BarManagerCategory(sCategoryName, Guid.NewGuid());
                                pBarManager.Categories.Add(barManagerCategory);
                            }
                            barItem.Category = barManagerCategory;
                        }
                    }
                    else//工具Item
                    {
                        // Leaf nodes get a button, edit box or static item chosen by CreateBarItem
                        // from the interfaces the command implements.
                        barItem = CreateBarItem(command);//空间实现了ICommand则可以获取Bar具体某仅属性，如说
                    }
                }
            }
            #endregion
            if (barItem != null)
            {
                #region 读取菜单Item属性
                // The command's own shortcut is set first; a 快捷键 attribute handled below replaces
                // it.
                if (command is IShortCut)
                {
                    try
                    {
                        barItem.ItemShortcut = new BarShortcut((command as IShortCut).Keys);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.WriteErrorLog("null", null, "设置" + command.Name + "的快捷键失败");
                    }
                }
                if (sPropertyValue[1] != null)
                {
                    barItem.Caption = sPropertyValue[1];
                    // The caption doubles as the tooltip until a 提示 attribute replaces it below.
                    barItem.Hint = barItem.Caption;
                }
                if (sPropertyValue[10] != null)
                {
                    string sImagePath = PathHelper.GetAbsolutePath(sPropertyValue[10]);//图片
                    // The image path is made absolute first. If the file does not exist, the glyph
                    // from the command's bitmap, if any, stays.
                    if (System.IO.File.Exists(sImagePath))
                    {
                        Bitmap bitmap = new Bitmap(sImagePath);
                        bitmap.MakeTransparent();
                        barItem.Glyph = bitmap;
                    }
                }
                if (sPropertyValue[11] != null)
                {
                    barItem.Hint = sPropertyValue[11];//提示
                }
                if (sPropertyValue[8] != null)//快捷键
                {
                    // For ordinary items, KeysConverter parses text such as "Ctrl+S" into a
                    // shortcut; text it cannot parse throws.
                    if (!(barItem is BarSubItem))//菜单项
                    {
                        KeysConverter converter = new KeysConverter();
                        barItem.ItemShortcut = new BarShortcut((Keys)converter.ConvertFromString(sPropertyValue[8]));
                    }
                    else if (barItem is BarSubItem)
                    {
                        string sCategoryName = (barItem as BarSubItem).Caption;//菜单分组名称
                        string[] sShortcutKeys = sPropertyValue[8].Split('+');
                        // Example: on a submenu captioned 文件, 快捷键="Alt+F" gives the caption
                        // 文件(&F), an Alt mnemonic instead of a shortcut. This only works because
                        // 标题 was applied above.
                        if (sShortcutKeys.Length == 2 && sShortcutKeys[0].ToLower() == "alt")
                        {
                            (barItem as BarSubItem).Caption = sCategoryName + "(&" + sShortcutKeys[1] + ")"; //菜单分类
                        }
                        else
                        {
                            KeysConverter converter = new KeysConverter();
                            barItem.ItemShortcut = new BarShortcut((Keys)converter.ConvertFromString(sPropertyValue[8]));
                        }
                    }
                }
                #endregion
                // The item is registered with the manager before it is linked, whether or not 显示
                // later keeps it off the bar.
                pBarManager.Items.Add(barItem);//将Item项加入工具条管理器中                
                #region //创建Bar类
                DevExpress.XtraBars.BarItemLink barItemLink = null;//之前是static，会造成多文档多窗口展现程序，图层右键菜单没有全部显示
                // 显示="false" leaves the item registered but unlinked; any other value except
                // "true" makes bool.Parse throw.
                if (items is Bar)//添加到工具条上
                {
                    if (sPropertyValue[3] != null)//设置显示
                    {
                        if (bool.Parse(sPropertyValue[3]))
                        {
                            barItemLink = (items as Bar).AddItem(barItem);
                        }
                    }
                    else
                    {
                        barItemLink = (items as Bar).AddItem(barItem);
                    }
                }
                else if (items is BarSubItem)//添加到子工具条上
                {
                    if (sPropertyValue[3] != null)//设置显示
                    {
                        if (bool.Parse(sPropertyValue[3]))
                        {
                            barItemLink = (items as BarSubItem).AddItem(barItem);
                        }
                    }
                    else
                    {
                        barItemLink = (items as BarSubItem).AddItem(barItem);
                    }
                }
                // 分组="true" starts a new group, drawing a separator before this link.
                if (barItemLink != null && sPropertyValue[2] != null)//分组 菜单分割线
                {
                    barItemLink.BeginGroup = bool.Parse(sPropertyValue[2]);
                }
                #endregion
                // Items marked 右键菜单="true" are also added to the default context menu, unless
                // bParentPop is set; that flag is passed on unchanged to children.
                if (sPropertyValue[7] != null && m_pDefaultPopupMenu != null && !bParentPop)
                {
                    if (bool.Parse(sPropertyValue[7]))//右键菜单
                    {
                        if (sPropertyValue[2] != null)
                        {
                            m_pDefaultPopupMenu.AddItem(barItem).BeginGroup = bool.Parse(sPropertyValue[2]);
                        }
                        else
                        {
                            m_pDefaultPopupMenu.AddItem(barItem);
                        }
                    }
                }
                // Children are read with the new item as their parent; only submenus have children
                // here, so this builds nested menus.
                for (int i = 0; i < pNode.ChildNodes.Count; i++)//遍历当前节点的子节点
                {
                    ReadBarItems(barItem, pNode.ChildNodes[i], bParentPop);//子节点
                }
            }
        }

        /// <summary>
        /// 创建工具条上的Item项
        /// </summary>
        /// <param name="pCommand">ICommand命令</param>
        /// <returns>BarItem</returns> 
        private BarItem CreateBarItem(ICommand pCommand)
        {
            // Returns null when there is no BarManager or no command; the caller then adds
            // nothing.
            object barBuddy = this.m_pFramework.BarManager.ToolbarContainer;//BarManager
            BarItem barItem = null;
            if (barBuddy == null)
            {
                return null;
            }
            if (!(barBuddy is BarManager) || pCommand == null)//不为BarManager或者不是ICommand
            {
                return null;
            }
            BarManager barManager = barBuddy as BarManager;
            BarManagerCategory barManagerCategory = null;
            // The edit-item check comes first, so a command that is both an edit item and a button
            // gets the edit form.
            if (pCommand is IBarEditItem)//需要编辑
            {
                IBarEditItem barEditItem = pCommand as IBarEditItem;
                if (barEditItem.BarEditStyle == enumBarEditStyle.enumBarEditStyleComboBox)//组合
                {
                    barItem = new BarEditItem();
                    RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox();
                    barItem.Width = (pCommand as IBarEditItem).ItemWidth;
                    (barItem as BarEditItem).Edit = repositoryItemComboBox;
                    repositoryItemComboBox.AutoHeight = false;
                    repositoryItemComboBox.Name = pCommand.Name + "_ItemComboBox";
                    (pCommand as IBarEditItem).BarEditItem = barItem as BarEditItem;
                }
                else//以按钮方式加入
                {
                    barItem = new BarButtonItem();
                }
            }
            else if (pCommand is IBarButtonItem)//按钮
            {
                barItem = new BarButtonItem();
            }
            else if (pCommand is IBarStaticItem)//静态
            {
                barItem = new BarStaticItem();
                try
                {
                    // The command's border value is cast to the DevExpress enum; if reading it
                    // throws, the default border is used.
                    barItem.Border = (DevExpress.XtraEditors.Controls.BorderStyles)(pCommand as IBarStaticItem).BorderStyle;
                }
                catch (Exception ex)
                {
                    barItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                }
            }
            else//以按钮方式加入
            {
                barItem = new BarButtonItem();

            }
            // A fresh manager-wide Id is needed for the item to be stored and restored with the
            // layout.
            barItem.Id = barManager.GetNewItemId();//Bar.Id
            barItem.Name = pCommand.Name;
            barItem.Tag = pCommand;
            barItem.Caption = pCommand.Caption;
            if (pCommand.Caption != null)
            {
                barItem.Hint = pCommand.Caption;
            }
            // Bitmap is a GDI bitmap handle, and zero means none; a handle that cannot be
            // converted is logged and the whole item is dropped.
            if (pCommand.Bitmap != 0)
            {
                IntPtr intPtr = new IntPtr(pCommand.Bitmap);//添加图片
                try
                {
                    Bitmap bitmap = Image.FromHbitmap(intPtr);
                    bitmap.MakeTransparent();
                    barItem.Glyph = bitmap;
                }
                catch
                {
                    ErrorLog.WriteErrorLog("null", null, "创建" + pCommand.Name + "插件类的Bitmap属性失败");
                    return null;
                }
            }
            // A non-empty Category names a manager category, created on first use. A null or empty
            // one puts the item in 其他.
            if (pCommand.Category != null)//分组
            {
                if (pCommand.Category.Length > 0)
                {
                    barManagerCategory = barManager.Categories[pCommand.Category];
                    if (barManagerCategory == null)
                    {
                        barManagerCategory = new BarManagerCategory(pCommand.Category, Guid.NewGuid());
                        barManager.Categories.Add(barManagerCategory);
                    }
                    barItem.Category = barManagerCategory;
                    return barItem;
                }
                else//为空时默认添加到“其他”的分类里面
                {
                    barManagerCategory = barManager.Categories["其他"];
                    if (barManagerCategory == null)
                    {
                        barManagerCategory = new BarManagerCategory("其他", Guid.NewGuid());
                        barManager.Categories.Add(barManagerCategory);
                    }
                    barItem.Category = barManagerCategory;
                    return barItem;
                }
            }
            else//为Null时默认添加到“其他”的分类里面
            {
                barManagerCategory = barManager.Categories["其他"];
                if (barManagerCategory == null)
                {
                    barManagerCategory = new BarManagerCategory("其他", Guid.NewGuid());
                    barManager.Categories.Add(barManagerCategory);
                }
                barItem.Category = barManagerCategory;
                return barItem;
            }
        }

        /// <summary>
        /// 根据模块权限，显示或隐藏工具、菜单
        /// </summary>
        /// <param name="pBarItem">工具、菜单</param>
        /// <param name="permissionNumber">模块编码</param>
        private void ResetBarItemVisibility(BarItem pBarItem, string permissionNumber)
        {
            // The permission code is the command's full type name; without that permission, the
            // item is hidden completely, not disabled.
            if (FrameworkContext.Current.LoginUser.HasPermission(permissionNumber))
                pBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            else
                pBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Its body is empty, so the calls after each refresh and update leave categories
        /// unchanged.
        /// </summary>
        private void ResetBarManagerCategoryVisibility(BarManager pBarManager)
        {
        }
    }
}
