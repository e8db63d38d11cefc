/*
 * Builds a DevExpress ribbon from an XML layout and then keeps its items in step with
 * ESRI.ArcGIS.SystemUI ICommand objects. BuildToolbar walks the top-level sections and passes each
 * 工具 node to a reader for its target area: the application menu, the page groups, the page header
 * or the quick-access toolbar. Each reader parses the node's attributes through ReadAttribute into
 * a RibbonBarItem. It then calls an Init* factory, which creates the bar item and registers it in
 * the ribbon's Items. For buttons, check items and combos, the factory also creates a command
 * through the framework's bar manager and stores it in the item's Tag, while ReadMenu and
 * ReadButtonGroup recurse into child nodes. After the build, FindCommand, RefreshToolBar and both
 * UpdateContent overloads read those Tags back to copy Enabled and Checked state and to apply
 * per-user permission visibility. Initialize must run first, because the other methods reach the
 * ribbon and the popup menus through the fields it sets.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using Elredex.Framework;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// RibbonToolbarBuilder类。
    /// </summary>
    public partial class RibbonToolbarBuilder : IToolbarBuilder
    {
        /// <summary>
        /// Framework reference set by Initialize. The ribbon-facing methods reach the toolbar
        /// container through it, and the command-creating factories use its bar manager and its
        /// initialize-command list. Calling them before Initialize therefore fails with a null
        /// reference rather than doing nothing.
        /// </summary>
        private IFramework m_pFramework = null;
        /// <summary>
        /// Receives every item whose 右键菜单 attribute is true, from any section. It is also the menu
        /// that SetDefaultPopupContextMenu attaches to a control. Entries are added as links to the
        /// ribbon's items, so the popup entry and the ribbon entry are the same BarItem.
        /// </summary>
        private PopupMenu m_pDefaultPopupMenu = null;
        /// <summary>
        /// Used only by SetCustomPopupContextMenu. The builder itself adds nothing to this menu, so
        /// its contents are whatever it already held when it was passed to Initialize.
        /// </summary>
        private PopupMenu m_pCustomPopupMenu = null;

        #region IToolbarBuilder 成员
        /// <summary>
        /// parameters[0] is the default popup menu and parameters[1] the custom one. Fewer than two
        /// parameters throws, and a value of another type becomes null.
        /// </summary>
        public void Initialize(IFramework pFramework, params object[] parameters)
        {
            // Nothing is built here; the references are read later. If any item in the layout sets
            // 右键菜单, the default popup menu therefore has to be supplied before BuildToolbar runs.
            m_pFramework = pFramework;
            m_pDefaultPopupMenu = parameters[0] as PopupMenu;
            m_pCustomPopupMenu = parameters[1] as PopupMenu;
        }

        /// <summary>
        /// Any load failure, such as a missing file or bad XML, only shows a message box; no part
        /// of the ribbon is built.
        /// </summary>
        public void BuildToolbar(string xmlFile)
        {
            XmlDocument reader = new XmlDocument();
            try
            {
                // XmlDocument.Load accepts a file path or URL, so a relative path resolves against
                // the process's current directory, not against the application folder.
                reader.Load(xmlFile);
            }
            catch 
            {
                XtraMessageBox.Show("检查文件" + xmlFile + "是否存在或文件是否符合插件标准!");
                return;
            }
            // Reaching this line only means the file parsed as XML. Whether its sections and
            // attributes make sense is decided by the overload below, which can still throw on bad
            // attribute values.
            BuildToolbar(reader);
        }

        /// <summary>
        /// Top-level elements are handled in document order, so items are created in the order the
        /// sections appear. Unknown elements are ignored.
        /// </summary>
        public void BuildToolbar(XmlDocument xmlDocument)
        {
            // Assumes the framework's toolbar container is a RibbonControl. Any other container
            // gives null, and the first section that uses it fails.
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;
            // A document with no root element, such as a new XmlDocument that was never loaded,
            // gives null here, and the loop that follows throws.
            XmlElement documentElement = xmlDocument.DocumentElement;
            // The sections are processed one at a time. An exception from any reader leaves the
            // ribbon partly built, keeping whatever the earlier sections already added.
            for (int i = 0; i < documentElement.ChildNodes.Count; i++)
            {
                XmlNode xmlNode = documentElement.ChildNodes[i];

                // Comment nodes are skipped explicitly. Any other node whose name matches none of
                // the section names below also falls through every branch and is ignored.
                if (xmlNode.NodeType.Equals(XmlNodeType.Comment))
                {
                    continue;
                } 
                // The element name is lowercased before it is compared. This only affects letters
                // that have case, so the section names here match only as written.
                if (xmlNode.Name.ToLower() == "菜单栏")
                {
                    // Unlike the other sections, this loop does not skip comments. A comment
                    // node's name is "#comment", however, so it matches neither branch below and
                    // has no effect.
                    for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                    {
                        XmlNode pSubNode = xmlNode.ChildNodes[j];

                        if (pSubNode.Name.ToLower() == "选项")
                        {
                        }
                        else if (pSubNode.Name.ToLower() == "工具")
                        {
                            // The cast gives null when the application button's drop-down is not
                            // an ApplicationMenu. The item and its command are still created and
                            // registered, but linking a visible entry then throws.
                            this.ReadApplicationMenuItem(ribbonControl1, ribbonControl1.ApplicationButtonDropDownControl as ApplicationMenu, pSubNode);
                        }
                    }
                }
                else if (xmlNode.Name.ToLower() == "工具栏")
                {
                    #region
                    // Collects the RibbonPageGroups that ReadItem closes for this one page.
                    // Because the list is local to this section, groups never carry over into the
                    // next 工具栏.
                    ArrayList mGroup = new ArrayList();
                    // These defaults mean a 工具栏 without 名称 still produces a page, with an empty
                    // caption, and a 工具栏 without 显示 is visible.
                    string pageName = "";
                    bool visible = true;
                    // Page attribute names are matched after lowercasing, whereas ReadAttribute
                    // matches item attribute names exactly as written.
                    for (int j = 0; j < xmlNode.Attributes.Count; j++)
                    {
                        XmlAttribute xmlAttribute = xmlNode.Attributes[j];
                        if (xmlAttribute.Name.ToLower() == "名称")
                        {
                            pageName = xmlAttribute.Value;
                        }
                        if (xmlAttribute.Name.ToLower() == "显示")
                        {
                            // Unlike item attributes, a page 显示 value that is not a boolean throws
                            // here.
                            visible = bool.Parse(xmlAttribute.Value);
                        }
                    }
                    if (pageName != null)
                    {
                        // The page is created up front but attached to the ribbon only further
                        // down, once it is known to have at least one group.
                        RibbonPage pPage = new RibbonPage(pageName);
                        if (xmlNode.ChildNodes.Count > 0)
                        {
                            // pBarItem is the queue of items still waiting for a group boundary,
                            // and pBar maps each queued RibbonBarItem to its XML node. Both are
                            // shared by all 工具 children of this page, and ReadItem empties them
                            // each time a group closes.
                            ArrayList pBarItem = new ArrayList();
                            Hashtable pBar = new System.Collections.Hashtable();
                            for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                            {
                                XmlNode pSubNode = xmlNode.ChildNodes[j];
                                    // Comments are skipped before ReadItem is reached, so they
                                    // never join the pending queue or count toward a group.
                                    if (pSubNode.NodeType.Equals(XmlNodeType.Comment))
                                    {
                                        continue;
                                    }
                                if (pSubNode.Name.ToLower() == "选项")
                                {
                                }
                                else if (pSubNode.Name.ToLower() == "工具")
                                {
                                    // ReadItem may add a finished group to mGroup and clear both
                                    // pending collections as a side effect. The same three
                                    // instances must therefore be passed for every child of one
                                    // page.
                                    this.ReadItem(ribbonControl1, mGroup, pBarItem, pSubNode, pBar);
                                }
                            }
                        }
                        // A page is added only when at least one group was closed. A 工具栏 with no
                        // 分组="true" item yields no page at all.
                        if (mGroup.Count > 0)
                        {
                            for (int j = 0; j < mGroup.Count; j++)
                            {
                                // Groups are attached in the order they were closed. That is the
                                // order of their closing 工具 nodes in the XML, not the order of
                                // their first members.
                                pPage.Groups.AddRange(new RibbonPageGroup[] { mGroup[j] as RibbonPageGroup });
                            }
                            // Each call appends pages after any already on the ribbon. Building
                            // from two files, or twice from one file, gives separate pages even
                            // when their names match.
                            ribbonControl1.Pages.AddRange(new RibbonPage[] { pPage });
                            // Hidden pages are still built and added, so their commands exist and
                            // can be shown later.
                            if (!visible)
                            {
                                // The page is hidden only after it has been added. Its items stay
                                // in the ribbon's Items collection, so FindCommand and
                                // UpdateContent still reach them.
                                pPage.Visible = false;
                            }
                        }
                    }
                    #endregion
                }
                else if (xmlNode.Name.ToLower() == "页标头")
                {
                    // Each 工具 child of 页标头 is placed on its own, with no pending queue. Here 分组
                    // only draws a separator before the item; it does not close a group.
                    for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                    {
                        XmlNode pSubNode = xmlNode.ChildNodes[j];

                        if (pSubNode.NodeType.Equals(XmlNodeType.Comment))
                        {
                            continue;
                        }
                        if (pSubNode.Name.ToLower() == "选项")
                        {
                        }
                        else if (pSubNode.Name.ToLower() == "工具")
                        {
                            // The page header reader creates the item and links it at once, so
                            // header items appear in document order.
                            this.ReadPageHeader(ribbonControl1, pSubNode);
                        }
                    }
                }
                else if (xmlNode.Name.ToLower() == "快捷工具栏")
                {
                    // Quick-access entries are handled like header entries: each 工具 node is placed
                    // immediately and in document order.
                    for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                    {
                        XmlNode pSubNode = xmlNode.ChildNodes[j];
                        if (pSubNode.NodeType.Equals(XmlNodeType.Comment))
                        {
                            continue;
                        }
                        if (pSubNode.Name.ToLower() == "选项")
                        {
                        }
                        else if (pSubNode.Name.ToLower() == "工具")
                        {
                            // Items placed here also get a second quick-access link when their own
                            // 快捷按钮 attribute is true, because the Init* factories add one too.
                            this.ReadQuickAccessToolBar(ribbonControl1, pSubNode);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 查找命令
        /// </summary>
        /// <param name="commandName"></param>
        /// <returns></returns>
        public ICommand FindCommand(string commandName)
        {
            // Returns null rather than throwing in three cases: the container is not a
            // RibbonControl, no item has this name, or the item's Tag is not an ICommand.
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;

            if (ribbonControl1 != null)
            {
                // The lookup matches BarItem.Name. Buttons are named after their command's Name,
                // while check and combo items keep the XML 名称, so callers must pass whichever name
                // the item actually received.
                BarItem aBL_AddImageTool = ribbonControl1.Items[commandName] as BarItem;
                if (aBL_AddImageTool != null)
                {
                    // Menus, static text, text edits, check edits and button groups get no Tag. A
                    // name that resolves to one of them therefore yields null.
                    if (aBL_AddImageTool.Tag is ICommand)
                    {
                        return aBL_AddImageTool.Tag as ICommand;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// 刷新工具条按钮状态(主要为受框架权限控制的菜单项)
        /// </summary>
        public void RefreshToolBar()
        {
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;
            if (ribbonControl1 != null)
            {
                // Only items whose Tag is an ICommand are touched. Menus, static text and editors
                // without a command keep whatever visibility they already had.
                foreach (BarItem barItem in ribbonControl1.Items)
                {
                    ICommand command = barItem.Tag as ICommand;
                    if (command != null)
                    {
                        // The permission key is the command's full type name, so items backed by
                        // the same command class always share one visibility. For example, every
                        // item created from a class Ns.ZoomIn is shown only if the user holds the
                        // permission "Ns.ZoomIn".
                        this.ResetBarItemVisibility(barItem, command.GetType().FullName);
                    }
                }

                ResetBarManagerCategoryVisibility(ribbonControl1);
            }
        }
    
        /// <summary>
        /// Copies each command's Enabled and, for check items, Checked onto its bar item, and
        /// reapplies permission visibility. The pCurrentTool name is read but not used for the
        /// state.
        /// </summary>
        public void UpdateContent(ITool pCurrentTool)
        {
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;

            if (ribbonControl1 != null)
            {
                // Assigned on every pass in one branch or the other, so one item's command never
                // carries over to the next item.
                ICommand command = null;
                string currentToolName = string.Empty;
                if (pCurrentTool != null)
                {
                    // If the current tool does not implement ICommand, the cast gives null.
                    // Reading Name then throws before any item has been updated.
                    currentToolName = (pCurrentTool as ICommand).Name;
                }
                // Walking by position covers every registered item, including items linked only
                // into menus, the popup menu or the quick-access toolbar.
                for (int i = 0; i < ribbonControl1.Items.Count; i++)
                {
                    BarItem barItem = ribbonControl1.Items[i];

                    if (barItem.Tag != null)
                    {
                        // A Tag that is not an ICommand gives null here, and the item is left
                        // untouched on this pass.
                        command = barItem.Tag as ICommand;
                    }
                    else
                    {
                        // An untagged item is looked up by name, and FindCommand reads the Tag
                        // again.
                        command = FindCommand(barItem.Name);
                    }

                    if (command != null)
                    {
                        // Enabled is copied on every call. A command whose Enabled getter returns
                        // false therefore greys out its item at the next update, and any later
                        // true value re-enables it.
                        barItem.Enabled = command.Enabled;
                        this.ResetBarItemVisibility(barItem, command.GetType().FullName);
                    }
                    // Checked is copied only when the command implements IBarButtonItem and the
                    // item is a BarCheckItem.
                    if (command is IBarButtonItem)
                    {
                        // Buttons built by InitButton are BarButtonItem, not BarCheckItem, so this
                        // branch reaches only items made by InitCheck. The pressed look of buttons
                        // is handled by UpdateContent(string).
                        BarCheckItem item = barItem as BarCheckItem;
                        if (item != null)
                        {
                            // The command's Checked value is written over the item's own state
                            // each time, including any state the user changed by clicking.
                            item.Checked = command.Checked;
                        }
                    }
                }

                ResetBarManagerCategoryVisibility(ribbonControl1);
            }
        }

        /// <summary>
        /// 更新内容状态
        /// </summary>
        /// <param name="toolName"></param>
        public void UpdateContent(string toolName)
        {
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;

            if (ribbonControl1 != null)
            {
                // Items are found by name: the command's Name for a button, and the XML 名称 for a
                // check or combo item.
                BarItem barItem = ribbonControl1.Items[toolName];
                if (barItem != null)
                {
                    // Reading the Tag directly gives the same command that FindCommand would
                    // return, without repeating the lookup.
                    ICommand command = barItem.Tag as ICommand;
                    if (command != null)
                    {
                        barItem.Enabled = command.Enabled;
                        this.ResetBarItemVisibility(barItem, command.GetType().FullName);
                    }
                    // The pressed state is managed only for commands that implement
                    // IBarButtonItem. Other commands get only Enabled and visibility.
                    if (command is IBarButtonItem)
                    {
                        string currentToolName = string.Empty;
                        // When the framework or its current tool is missing, currentToolName stays
                        // empty, and only command.Checked decides whether the button shows as
                        // pressed.
                        if (m_pFramework != null)
                        {
                            if (m_pFramework.CurrentTool != null)
                            {
                                // The current tool must be an ICommand, or the cast gives null and
                                // reading Name throws.
                                currentToolName = (m_pFramework.CurrentTool as ICommand).Name;
                            }
                        }
                        // A BarCheckItem is not a BarButtonItem, so this cast yields null for
                        // items from InitCheck. Their Checked state is handled by
                        // UpdateContent(ITool) instead.
                        BarButtonItem item = barItem as BarButtonItem;
                        if (item != null)
                        {
                            // For example, when the current tool's command is named "Pan", the
                            // item whose command is "Pan" shows as pressed even if its Checked is
                            // false. Any other item shows as pressed only while its command
                            // reports Checked.
                            if (command.Name == currentToolName)
                            {
                                // The style is switched to Check before Down is set, because Down
                                // shows as pressed only on check-style buttons.
                                item.ButtonStyle = BarButtonStyle.Check;
                                item.Down = true;
                            }
                            else if (command.Checked)
                            {
                                item.ButtonStyle = BarButtonStyle.Check;
                                item.Down = true;
                            }
                            else
                            {
                                // Resetting both properties releases a button that an earlier
                                // update had pressed, for example after another tool has become
                                // current.
                                item.ButtonStyle = BarButtonStyle.Default;
                                item.Down = false;
                            }
                        }
                    }
                }

                ResetBarManagerCategoryVisibility(ribbonControl1);
            }
        }

        /// <summary>
        /// 用指定的自定义菜单设置弹出上下文菜单
        /// </summary>
        /// <param name="pControl"></param>
        public void SetCustomPopupContextMenu(Control pControl)
        {
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;
            // Right-clicking pControl then opens the custom menu handed to Initialize. When the
            // container is not a RibbonControl, nothing is attached.
            if (ribbonControl1 != null) ribbonControl1.SetPopupContextMenu(pControl, m_pCustomPopupMenu);
        }

        /// <summary>
        /// 用指定的默认菜单弹出上下文菜单
        /// </summary>
        /// <param name="pControl"></param>
        public void SetDefaultPopupContextMenu(Control pControl)
        {
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;
            // Attaches the default menu, which is also the menu every 右键菜单 item was linked into
            // during the build.
            if (ribbonControl1 != null) ribbonControl1.SetPopupContextMenu(pControl, m_pDefaultPopupMenu);
        }

        /// <summary>
        /// 为上下文菜单控件设置右键事件的响应
        /// </summary>
        /// <param name="pControlContextMenu"></param>
        public void RegisterControlWithPopupContext(IControlContextMenu pControlContextMenu)
        {
            RibbonControl ribbonControl1 = m_pFramework.BarManager.ToolbarContainer as RibbonControl;
            // The ribbon, the context-menu object and its control must all be present; otherwise
            // the method returns without creating anything.
            if (ribbonControl1 != null && pControlContextMenu != null && pControlContextMenu.ContextMenuControl != null)
            {
                // A new pair of menus is made on every call, so controls registered here never
                // share one context menu.
                IPopupMenu popupMenu = new PopupMenuClass();

                PopupMenu pPopupMenu = new PopupMenu();
                // Binding the new menu to the ribbon lets it link bar items registered in the
                // ribbon's Items, in the same way the builder does for the default menu.
                pPopupMenu.Ribbon = ribbonControl1;

                // The wrapper is assigned to pControlContextMenu before Init is called, so the
                // menu already exists when Init runs.
                popupMenu.PopupMenu = pPopupMenu;
                pControlContextMenu.PopupMenu = popupMenu;
                pControlContextMenu.Init();
                // The menu is attached last, so the control's right-click opens it only after Init
                // has run.
                ribbonControl1.SetPopupContextMenu(pControlContextMenu.ContextMenuControl, pPopupMenu);
            }
        }
        #endregion

        #region RibbonBar
        /// <summary>
        /// Items for the application button menu. The second argument of ItemLinks.Add starts a new
        /// group in the menu. ButtonGroup entries are not supported here and produce nothing.
        /// </summary>
        public void ReadApplicationMenuItem(RibbonControl ribbonControl1, ApplicationMenu applicationMenu1, System.Xml.XmlNode pSubNode)
        {
            // The entry's attributes are read before any choice is made, so a bad 子类 or another
            // strictly parsed attribute throws here, before anything is created.
            RibbonBarItem pRibbonBarItem = ReadAttribute(pSubNode);

            // ButtonType is compared exactly as written. A missing or misspelled 按钮类型 leaves it
            // empty or unknown and lands in the default branch, which makes a plain button.
            // CheckEdit is not listed here either, so it too becomes a button.
            switch (pRibbonBarItem.ButtonType)
            {
                case "Button":
                    // The button is created and registered in the ribbon before the visibility
                    // check, which only controls whether the menu link is added.
                    BarButtonItem button = InitButton(ribbonControl1, pRibbonBarItem);
                    // The bar item and its command already exist even when 显示 is false; the flag
                    // only decides whether a link is shown.
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(button, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(button);
                        }
                    }
                    break;
                case "Check":
                    // InitCheck creates its command outside any try, so a path or class that
                    // cannot be loaded stops the whole build at this entry.
                    BarCheckItem check = InitCheck(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(check, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(check);
                        }
                    }
                    break;
                case "StaticText":
                    BarStaticItem statictext = InitStaticText(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(statictext, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(statictext);
                        }
                    }
                    break;
                case "TextEdit":
                    BarEditItem textEdit = InitTextEdit(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(textEdit, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(textEdit);
                        }
                    }
                    break;
                case "ComBoxEdit":
                    BarEditItem comboxEdit = InitComBoxEdit(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(comboxEdit, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(comboxEdit);
                        }
                    }
                    break;
                case "Menu":
                    // The submenu item is created before its children, because ReadMenu adds
                    // entries to this BarSubItem.
                    BarSubItem menu = InitMenu(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(menu, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(menu);
                        }
                    }
                    // Children are read even when the menu itself is hidden, so their items and
                    // commands still exist and can be found by name.
                    if (pSubNode.ChildNodes.Count > 0)
                    {
                        ReadMenu(ribbonControl1, pSubNode, menu);
                    }
                    break;
                case "ButtonGroup":
                    break;
                default:
                    // For example, a node with 按钮类型="CheckEdit", or with no 按钮类型 at all, reaches
                    // this branch and becomes a BarButtonItem with a command.
                    BarButtonItem button1 = InitButton(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            applicationMenu1.ItemLinks.Add(button1, true);
                        }
                        else
                        {
                            applicationMenu1.ItemLinks.Add(button1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Items pile up in pBarItem until one arrives with 分组="true". Then all of them, that one
        /// included, become one RibbonPageGroup named by that item's 组名. With items A, B,
        /// C(分组=true), D, the page gets one group [A, B, C]. D never reaches the ribbon and its
        /// command is never created, because nothing flushes the pile after the last node.
        /// </summary>
        public void ReadItem(RibbonControl ribbonControl1, ArrayList mGroup, ArrayList pBarItem, System.Xml.XmlNode pSubNode, Hashtable pBar)
        {
            // The node is stored next to its attributes so that Menu and ButtonGroup entries can
            // still read their child nodes later, when the group is actually built.
            RibbonBarItem pRibbonBarItem = ReadAttribute(pSubNode);

            //增加路径
            pBar.Add(pRibbonBarItem, pSubNode);


            // pBar's keys are the newly made RibbonBarItem objects, compared by reference, so two
            // nodes with identical attributes never collide as keys.
            pBarItem.Add(pRibbonBarItem);
            // Bar items and their commands are created only here, when the group closes. That is
            // why creation order follows group boundaries rather than node order.
            if (pRibbonBarItem.BeginGroup)
            {
                // The group takes the caption of the item that closes it; the 组名 of the earlier
                // items is never read.
                RibbonPageGroup pRibbonBarGroup = new RibbonPageGroup(pRibbonBarItem.GroupName);
                // Items are created in the order they were queued, so the links inside one group
                // follow the XML order of their nodes.
                for (int k = 0; k < pBarItem.Count; k++)
                {
                    RibbonBarItem barItem = pBarItem[k] as RibbonBarItem;
                    // Within a page, 分组 marks the end of a group and not a separator. None of the
                    // links added below receive a BeginGroup flag.
                    switch (barItem.ButtonType)
                    {
                        case "Button":
                            #region
                            // The command and the bar item for each queued node are created only
                            // now, at the group boundary. Its attributes were parsed earlier, so
                            // an attribute error has already surfaced when the node was queued.
                            BarButtonItem button = InitButton(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(button);
                            }
                            #endregion
                            break;
                        case "Check":
                            #region
                            BarCheckItem check = InitCheck(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(check);
                            }
                            #endregion
                            break;
                        // CheckEdit is accepted only inside a page group. The other section
                        // readers and ReadMenu send it to their default branch, which makes a
                        // button.
                        case "CheckEdit":
                            #region
                            BarEditItem checkEdit = InitCheckEdit(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(checkEdit);
                            }
                            #endregion
                            break;
                        case "StaticText":
                            #region
                            BarStaticItem statictext = InitStaticText(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(statictext);
                            }
                            #endregion
                            break;
                        case "TextEdit":
                            #region
                            BarEditItem textEdit = InitTextEdit(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(textEdit);
                            }
                            #endregion
                            break;
                        case "ComBoxEdit":
                            #region
                            BarEditItem comboxEdit = InitComBoxEdit(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(comboxEdit);
                            }
                            #endregion
                            break;
                        case "Menu":
                            #region
                            // The submenu must exist before ReadMenu runs, since ReadMenu adds
                            // entries directly to it.
                            BarSubItem menu = InitMenu(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(menu);
                            }
                            // The node comes from pBar, which ReadItem filled for every pending
                            // item. Clearing it before the group is built would make this lookup
                            // return null.
                            XmlNode menuNode = pBar[barItem] as XmlNode;
                            // ReadMenu is given the stored node, not the RibbonBarItem, because
                            // only the XML node holds the menu's children.
                            if (menuNode.ChildNodes.Count > 0)
                            {
                                ReadMenu(ribbonControl1, menuNode, menu);
                            }
                            #endregion
                            break;
                        case "ButtonGroup":
                            #region
                            // The button group is registered before its children, because
                            // ReadButtonGroup links them into this group item.
                            BarButtonGroup buttonGroup = InitButtonGroup(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(buttonGroup);
                            }
                            // This is the same lookup as for menus. The children are read into the
                            // group item just made, and they are read even when the group is
                            // hidden.
                            XmlNode buttonGroupNode = pBar[barItem] as XmlNode;
                            if (buttonGroupNode.ChildNodes.Count > 0)
                            {
                                ReadButtonGroup(ribbonControl1, buttonGroupNode, buttonGroup);
                            }
                            #endregion
                            break;
                        default:
                            #region
                            // Any type not listed above, including an empty one, becomes a button
                            // in the group, so a page never drops a node for having an unknown
                            // type.
                            BarButtonItem barButtonItem1 = InitButton(ribbonControl1, barItem);
                            if (barItem.Visible)
                            {
                                pRibbonBarGroup.ItemLinks.Add(barButtonItem1);
                            }
                            #endregion
                            break;
                    }

                }
                // Both lists are cleared only after the group is stored, so the next group starts
                // with no leftovers from this one.
                mGroup.Add(pRibbonBarGroup);
                pBarItem.Clear();
                pBar.Clear();
            }
        } 

        /// <summary>
        /// Reads the 工具 children of a menu node, recursing into nested menus. ButtonGroup entries
        /// and non-工具 nodes, comments included, are skipped. 分组 sets BeginGroup on the new link,
        /// which draws a separator above it.
        /// </summary>
        private void ReadMenu(RibbonControl ribbonControl1, XmlNode pXmlNode, BarSubItem barSubItem1)
        {
            // The recursion depth follows the nesting of Menu nodes in the XML. A submenu is
            // filled completely before its next sibling is read.
            for (int j = 0; j < pXmlNode.ChildNodes.Count; j++)
            {
                XmlNode xmlNode = pXmlNode.ChildNodes[j];

                if (xmlNode.Name.ToLower() == "选项")
                {
                }
                else if (xmlNode.Name.ToLower() == "工具")
                {
                    // Each entry's attributes are parsed fresh, with nothing inherited from the
                    // parent menu. 右键菜单 or 快捷按钮 on an entry therefore also link it into the popup
                    // menu or the quick-access toolbar.
                    RibbonBarItem pRibbonBarItem = ReadAttribute(xmlNode);
                    switch (pRibbonBarItem.ButtonType)
                    {
                        case "Button":
                            BarButtonItem menuButton = InitButton(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    // AddItem returns the new link, and setting BeginGroup on that
                                    // link draws the separator only in this menu, not in other
                                    // places the item is linked.
                                    barSubItem1.AddItem(menuButton).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuButton);
                                }
                            }
                            break;
                        case "Check":
                            BarCheckItem menuCheck = InitCheck(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    barSubItem1.AddItem(menuCheck).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuCheck);
                                }
                            }
                            break;
                        case "StaticText":
                            BarStaticItem menuStaticText = InitStaticText(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    barSubItem1.AddItem(menuStaticText).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuStaticText);
                                }
                            }
                            break;
                        case "TextEdit":
                            BarEditItem menuTextEdit = InitTextEdit(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    barSubItem1.AddItem(menuTextEdit).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuTextEdit);
                                }
                            }
                            break;
                        case "ComBoxEdit":
                            BarEditItem menuComboBox = InitComBoxEdit(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    barSubItem1.AddItem(menuComboBox).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuComboBox);
                                }
                            }
                            break;
                        case "Menu":
                            // The nested submenu is created and registered before the recursive
                            // call, so the recursion always has a target to add to.
                            BarSubItem menuMenu = InitMenu(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    barSubItem1.AddItem(menuMenu).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuMenu);
                                }
                            }
                            // Only the nested node's own children are read. Its siblings continue
                            // in this loop after the recursion returns.
                            if (xmlNode.ChildNodes.Count > 0)
                            {
                                ReadMenu(ribbonControl1, xmlNode, menuMenu);
                            }
                            break;
                        case "ButtonGroup":
                            break;
                        default:
                            // Unknown or missing types become buttons, as in the other readers, so
                            // a menu entry is never silently dropped for its type alone.
                            BarButtonItem menuButton1 = InitButton(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                if (pRibbonBarItem.BeginGroup)
                                {
                                    barSubItem1.AddItem(menuButton1).BeginGroup = true;
                                }
                                else
                                {
                                    barSubItem1.AddItem(menuButton1);
                                }
                            }
                            break;
                    }
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Items in the page header area. Unlike the application menu, button groups are supported
        /// here.
        /// </summary>
        public void ReadPageHeader(RibbonControl ribbonControl1, System.Xml.XmlNode pSubNode)
        {
            // Header nodes are placed at once, with no queue as in ReadItem, so each node is
            // complete by the time the next one is read.
            RibbonBarItem pRibbonBarItem = ReadAttribute(pSubNode);

            switch (pRibbonBarItem.ButtonType)
            {
                case "Button":
                    BarButtonItem button = InitButton(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            // PageHeaderItemLinks.Add returns the link, so the separator set here
                            // belongs to this header placement only.
                            ribbonControl1.PageHeaderItemLinks.Add(button).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(button);
                        }
                    }
                    break;
                case "Check":
                    BarCheckItem check = InitCheck(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(check).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(check);
                        }
                    }
                    break;
                case "StaticText":
                    BarStaticItem statictext = InitStaticText(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(statictext).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(statictext);
                        }
                    }
                    break;
                case "TextEdit":
                    BarEditItem textEdit = InitTextEdit(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(textEdit).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(textEdit);
                        }
                    }
                    break;
                case "ComBoxEdit":
                    BarEditItem comboxEdit = InitComBoxEdit(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup )
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(comboxEdit).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(comboxEdit);
                        }
                    }
                    break;
                case "Menu":
                    BarSubItem menu = InitMenu(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(menu).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(menu);
                        }
                    }
                    if (pSubNode.ChildNodes.Count > 0)
                    {
                        ReadMenu(ribbonControl1, pSubNode, menu);
                    }
                    break;
                case "ButtonGroup":
                    // The button group is registered first so that ReadButtonGroup has an item to
                    // link the children into.
                    BarButtonGroup buttonGroup = InitButtonGroup(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(buttonGroup).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(buttonGroup);
                        }
                    }

                    // Children are read even when the group is hidden, so their items and commands
                    // are still created and registered.
                    if (pSubNode.ChildNodes.Count > 0)
                    {
                        ReadButtonGroup(ribbonControl1, pSubNode, buttonGroup);
                    }
                    break;
                default:
                    BarButtonItem barButtonItem1 = InitButton(ribbonControl1, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(barButtonItem1).BeginGroup = true;
                        }
                        else
                        {
                            ribbonControl1.PageHeaderItemLinks.Add(barButtonItem1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Items linked straight to the quick-access toolbar, with separators where 分组 is set.
        /// </summary>
        private void ReadQuickAccessToolBar(RibbonControl pRibbonControl, System.Xml.XmlNode pSubNode)
        {
            // Attributes are parsed exactly as for the other sections, so the same strict parsing
            // rules can throw here.
            RibbonBarItem pRibbonBarItem = ReadAttribute(pSubNode);

            switch (pRibbonBarItem.ButtonType)
            {
                case "Button":
                    BarButtonItem button = InitButton(pRibbonControl, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            // The quick-access link gets its separator flag on the link returned
                            // by Add, leaving the item's other links unchanged.
                            pRibbonControl.Toolbar.ItemLinks.Add(button).BeginGroup = true;
                        }
                        else
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(button);
                        }
                    }
                    break;
                case "Check":
                    BarCheckItem check = InitCheck(pRibbonControl, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(check).BeginGroup = true;
                        }
                        else
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(check);
                        }
                    }
                    break;
                case "StaticText":
                    BarStaticItem statictext = InitStaticText(pRibbonControl, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(statictext).BeginGroup = true;
                        }
                        else
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(statictext);
                        }
                    }
                    break;
                case "TextEdit":
                    BarEditItem textEdit = InitTextEdit(pRibbonControl, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(textEdit).BeginGroup = true;
                        }
                        else
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(textEdit);
                        }
                    }
                    break;
                case "ComBoxEdit":
                    BarEditItem comboxEdit = InitComBoxEdit(pRibbonControl, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(comboxEdit).BeginGroup = true;
                        }
                        else
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(comboxEdit);
                        }
                    }
                    break;
                case "Menu":
                    BarSubItem menu = InitMenu(pRibbonControl, pRibbonBarItem);
                    if (pRibbonBarItem.Visible)
                    {
                        if (pRibbonBarItem.BeginGroup)
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(menu).BeginGroup = true;
                        }
                        else
                        {
                            pRibbonControl.Toolbar.ItemLinks.Add(menu);
                        }
                    }
                    if (pSubNode.ChildNodes.Count > 0)
                    {
                        // Menu entries under a quick-access submenu are read through ReadMenu,
                        // with the same recursion and type handling as elsewhere.
                        ReadMenu(pRibbonControl, pSubNode, menu);
                    }
                    break;
                case "ButtonGroup":
                    // Quick-access button groups are allowed here, as in the page header, but not
                    // in the application menu.
                    BarButtonGroup buttonGroup = InitButtonGroup(pRibbonControl, pRibbonBarItem);
                        if (pRibbonBarItem.Visible)
                        {
                            if (pRibbonBarItem.BeginGroup)
                            {
                                pRibbonControl.Toolbar.ItemLinks.Add(buttonGroup).BeginGroup = true;
                            }
                            else
                            {
                                pRibbonControl.Toolbar.ItemLinks.Add(buttonGroup);
                            }
                        }


                        if (pSubNode.ChildNodes.Count > 0)
                        {
                            // ReadButtonGroup wraps each link in its own catch, so a child the
                            // group refuses does not stop the quick-access build.
                            ReadButtonGroup(pRibbonControl, pSubNode, buttonGroup);
                        }
                        break;
                default:
                        BarButtonItem barButtonItem1 = InitButton(pRibbonControl, pRibbonBarItem);
                        if (pRibbonBarItem.Visible)
                        {
                            if (pRibbonBarItem.BeginGroup)
                            {
                                pRibbonControl.Toolbar.ItemLinks.Add(barButtonItem1).BeginGroup = true;
                            }
                            else
                            {
                                pRibbonControl.Toolbar.ItemLinks.Add(barButtonItem1);
                            }
                        }
                        break;
            }
        }

        /// <summary>
        /// Holds the attributes of one 工具 node while the builder decides which bar item to create.
        /// SubType -1 means no subtype is applied to the command.
        /// </summary>
        internal class RibbonBarItem
        {
            /// <summary>
            /// The defaults describe an item with no attributes: visible, not starting a group, no
            /// subtype, no icon, an empty caption, and an empty ButtonType that every reader maps
            /// to a plain button.
            /// </summary>
            public RibbonBarItem()
            {
                Name = "";
                Text = "";
                ToolTip = "";
                BeginGroup = false;
                Visible = true;
                Path = "";
                ClassName = "";
                SubType = -1;
                IsPopupMenu = false;
                IsSubBarItem = false;
                ShortCut = "";
                IconPath = "";
                IsLargeIcon = false;
                ButtonType = "";
                IsQuickTool = false;
                GroupName = "";
                CommendType = "";
                IsShowName = false;
                GroupIcon = "";
                IsInitializeCommand = false;
            }
            /// <summary>
            /// In menus, the page header and the quick-access toolbar this draws a separator before
            /// the item. In a ribbon page, ReadItem instead uses it to close the pending group,
            /// with this item as the group's last member.
            /// </summary>
            public bool BeginGroup;
            /// <summary>
            /// Passed together with Path to the bar manager's CreateCommand to make the item's
            /// command.
            /// </summary>
            public string ClassName;
            public string hooktype;
            /// <summary>
            /// When true, the Init* factories also link the item into the default popup menu,
            /// except InitButtonGroup.
            /// </summary>
            public bool IsPopupMenu;
            public bool IsSubBarItem;
            /// <summary>
            /// Becomes the bar item's Name for every type except buttons, which take their
            /// command's Name instead.
            /// </summary>
            public string Name;
            public string Path;
            public string ShortCut;
            /// <summary>
            /// -1 is the sentinel for "not given"; any other value, including 0, is passed to the
            /// command's SetSubType.
            /// </summary>
            public int SubType;
            /// <summary>
            /// Shown as the caption only when IsShowName is true; otherwise the caption is empty.
            /// </summary>
            public string Text;
            public string ToolTip;
            /// <summary>
            /// False suppresses only the link into the section. The item, and its command for
            /// command types, is still created and registered.
            /// </summary>
            public bool Visible;
            /// <summary>
            /// Resolved through PathHelper.GetAbsolutePath. A path whose file does not exist leaves
            /// the glyph unchanged.
            /// </summary>
            public string IconPath;
            /// <summary>
            /// Chooses whether the icon file fills LargeGlyph instead of Glyph. It also chooses
            /// which of the two is copied into Glyph for quick-access items.
            /// </summary>
            public bool IsLargeIcon;
            /// <summary>
            /// Values acted on are Button, Check, CheckEdit, StaticText, TextEdit, ComBoxEdit, Menu
            /// and ButtonGroup. Matching is case-sensitive, and CheckEdit is honoured only in page
            /// groups.
            /// </summary>
            public string ButtonType;
            /// <summary>
            /// When true, each factory adds a quick-access link for the item itself, in addition to
            /// any link made by the section reader.
            /// </summary>
            public bool IsQuickTool;
            /// <summary>
            /// Only the GroupName of the item that closes a page group is used, as that group's
            /// caption.
            /// </summary>
            public string GroupName;
            public string CommendType;
            /// <summary>
            /// When false, the caption is set to an empty string, so the item shows only its glyph
            /// and 标题 has no effect.
            /// </summary>
            public bool IsShowName;
            public string GroupIcon;
            /// <summary>
            /// When set, the factories that create commands also register the command with the
            /// framework's initialize-command list.
            /// </summary>
            public bool IsInitializeCommand;
        }

        /// <summary>
        /// 读取XML文档节点的属性
        /// </summary>
        /// <param name="pSubNode">XML文档节点</param>
        /// <returns>返回属性临时类RibbonBarItem</returns>
        private RibbonBarItem ReadAttribute(XmlNode pSubNode)
        {
            // The item starts from the defaults above, so any attribute that is absent keeps its
            // default value.
            RibbonBarItem pRibbonBarItem = new RibbonBarItem();
            // Attributes are applied in document order. Names not in the switch, including case
            // variants of known names, are ignored.
            for (int i = 0; i < pSubNode.Attributes.Count; i++)
            {
                XmlAttribute xmlAttribute = pSubNode.Attributes[i];
               //判断属性的名字
                switch (xmlAttribute.Name)
                {
                    case "名称":
                        #region 名称
                        // 名称 goes into Name unchanged, with no check for uniqueness across the
                        // ribbon.
                        pRibbonBarItem.Name = xmlAttribute.Value;
                        #endregion
                        break;
                    case "标题":
                        #region 标题
                        pRibbonBarItem.Text = xmlAttribute.Value;
                        #endregion
                        break;
                    // A value that is not a boolean keeps the default (false) instead of failing
                    // the whole layout.
                    case "分组":
                        #region 分组
                        try
                        {
                            pRibbonBarItem.BeginGroup = bool.Parse(xmlAttribute.Value);
                        }
                        catch { }
                        #endregion
                        break;
                    // A value that is not a boolean keeps the default (true).
                    case "显示":
                        #region 显示
                        try
                        {
                            pRibbonBarItem.Visible = bool.Parse(xmlAttribute.Value);
                        }
                        catch { }
                        #endregion
                        break;
                    case "路径":
                        #region 路径
                        // Stored unchanged; the bar manager resolves it only when the command is
                        // created.
                        pRibbonBarItem.Path = xmlAttribute.Value;
                        #endregion
                        break;
                    case "类名":
                        #region 类名 
                        pRibbonBarItem.ClassName = xmlAttribute.Value;
                        #endregion
                        break;
                    // Unlike 分组 and 显示, a value that is not an integer throws here and stops the
                    // whole build. The same holds for 右键菜单, 大图标, 快捷按钮 and 按钮名称, which use
                    // bool.Parse without a catch.
                    case "子类":
                        #region 子类
                        pRibbonBarItem.SubType = int.Parse(xmlAttribute.Value);
                        #endregion
                        break;
                    case "右键菜单":
                        #region 右键菜单
                        pRibbonBarItem.IsPopupMenu = bool.Parse(xmlAttribute.Value);
                        #endregion
                        break;
                    case "快捷键":
                        #region 快捷键
                        // Stored without being read elsewhere in this class, so it has no effect
                        // on the items built here.
                        pRibbonBarItem.ShortCut = xmlAttribute.Value;
                        #endregion
                        break;
                    case "提示":
                        #region 提示
                        pRibbonBarItem.ToolTip = xmlAttribute.Value;
                        #endregion
                        break;
                    case "图片":
                        #region 图片
                        pRibbonBarItem.IconPath = xmlAttribute.Value;
                        #endregion
                        break;
                    case "大图标":
                        #region 大图标
                         pRibbonBarItem.IsLargeIcon = bool.Parse(xmlAttribute.Value);
                        #endregion
                        break;
                    case "按钮类型":
                        #region 
                        // Case-sensitive. For example, "menu" misses the "Menu" case, becomes a
                        // plain button, and its child entries are never read.
                        pRibbonBarItem.ButtonType = xmlAttribute.Value;
                        #endregion
                        break;
                    case "快捷按钮":
                        #region
                        pRibbonBarItem.IsQuickTool = bool.Parse(xmlAttribute.Value);
                        #endregion
                        break;
                    case "组名":
                        #region
                        pRibbonBarItem.GroupName = xmlAttribute.Value;
                        #endregion
                        break;
                    case "插件类型":
                        #region
                        pRibbonBarItem.CommendType = xmlAttribute.Value;
                        #endregion
                        break;
                    case "按钮名称":
                        #region
                        pRibbonBarItem.IsShowName = bool.Parse(xmlAttribute.Value);
                        #endregion
                        break;
                    case "组图片":
                        #region
                        pRibbonBarItem.GroupIcon = xmlAttribute.Value;
                        #endregion
                        break;
                    // Only the presence of 初始加载 matters: any value, even "false", turns the flag
                    // on.
                    case "初始加载":
                        #region
                        pRibbonBarItem.IsInitializeCommand = true;
                        #endregion
                        break;
                }
            }
            return pRibbonBarItem;
        }

        /// <summary>
        /// While false, the factories create a command for each button, check and combo item. When
        /// true, they build the same items with no command and no Tag, so FindCommand and
        /// UpdateContent pass over them.
        /// </summary>
        private bool isPreview = false;

        /// <summary>
        /// Each add is wrapped in a catch, so an item the button group refuses is skipped and the
        /// rest still load. Nested button groups are ignored, while nested menus are read
        /// recursively.
        /// </summary>
        private void ReadButtonGroup(RibbonControl ribbonControl1, XmlNode pXmlNode, BarButtonGroup barButtonGroup1)
        {
            // Works like ReadMenu but links into the button group's ItemLinks. Here 分组 uses the
            // second argument of Add, which starts a new group within the button group.
            for (int j = 0; j < pXmlNode.ChildNodes.Count; j++)
            {
                XmlNode xmlNode = pXmlNode.ChildNodes[j];

                if (xmlNode.Name.ToLower() == "选项")
                {
                }
                else if (xmlNode.Name.ToLower() == "工具")
                {
                    // Every child, linked or not, is created and registered in the ribbon first,
                    // so only the link step is protected by the catch below.
                    RibbonBarItem pRibbonBarItem = ReadAttribute(xmlNode);
                    switch (pRibbonBarItem.ButtonType)
                    {
                        case "Button":
                            BarButtonItem menuButton = InitButton(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                // A rejected link leaves the item registered in the ribbon with
                                // its command, but not shown in the group.
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuButton, true);
                                    }
                                    else
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuButton);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case "Check":
                            BarCheckItem menuCheck = InitCheck(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuCheck, true);
                                    }
                                    else
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuCheck);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case "StaticText":
                            BarStaticItem menuStaticText = InitStaticText(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuStaticText, true);
                                    }
                                    else
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuStaticText);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case "TextEdit":
                            BarEditItem menuTextEdit = InitTextEdit(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuTextEdit, true);
                                    }
                                    else
                                    {

                                        barButtonGroup1.ItemLinks.Add(menuTextEdit);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case "ComBoxEdit":
                            BarEditItem menuComboBox = InitComBoxEdit(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuComboBox, true);
                                    }
                                    else
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuComboBox);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                        case "Menu":
                            // The nested submenu is registered before its link is attempted, so
                            // its entries are read even when the button group refuses the submenu.
                            BarSubItem menuMenu = InitMenu(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuMenu, true);
                                    }
                                    else
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuMenu);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // Nested menus are filled whether or not their link into the group
                            // succeeded.
                            if (xmlNode.ChildNodes.Count > 0)
                            {
                                ReadMenu(ribbonControl1, xmlNode, menuMenu);
                            }
                            break;
                        case "ButtonGroup":
                            break;
                        default:
                            BarButtonItem menuButton1 = InitButton(ribbonControl1, pRibbonBarItem);
                            if (pRibbonBarItem.Visible)
                            {
                                try
                                {
                                    if (pRibbonBarItem.BeginGroup)
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuButton1, true);
                                    }
                                    else
                                    {
                                        barButtonGroup1.ItemLinks.Add(menuButton1);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            break;
                    }
                }
                else
                {
                }
            }
        }
        #endregion

        #region 工具栏控件
        private BarButtonItem InitButton(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // The item exists before command setup starts, so whatever part of that setup succeeds
            // before a failure, such as the Tag and Name, stays on it.
            BarButtonItem aBL_AddImageTool = new BarButtonItem();

            //2011-8-12  新增命令初始化判处
            if (!isPreview)
            {
                // Because the whole command setup sits in one catch, a failure in SetSubType after
                // the Tag and Name are set keeps both. The button then still takes part in
                // FindCommand and UpdateContent.
                try
                {
                    // The command comes from the assembly path and class name in the XML. Any
                    // failure here or in the steps below is swallowed by the outer catch, and the
                    // button is still added with no Tag and no name.
                    ICommand pCommand = (m_pFramework.BarManager as BarManagerClass).CreateCommand(pRibbonBarItem.Path, pRibbonBarItem.ClassName);
                    // 是否在框架初始化命令列表中，以启用foreach遍历
                    if (pRibbonBarItem.IsInitializeCommand)
                        m_pFramework.AddInitializeCommand(pCommand);

                    // Storing the command in the Tag is what lets FindCommand, RefreshToolBar and
                    // UpdateContent find it again later.
                    aBL_AddImageTool.Tag = pCommand;
                    // The bar item is named after the command, not after the XML 名称. FindCommand
                    // and UpdateContent(string) look items up by this name.
                    aBL_AddImageTool.Name = pCommand.Name;
                    // A subtype is set only when 子类 was given. The command must then implement
                    // ICommandSubType, or the cast yields null and the outer catch skips the
                    // bitmap.
                    if (!(pRibbonBarItem.SubType == -1))
                        (pCommand as ICommandSubType).SetSubType(pRibbonBarItem.SubType);
                    // Bitmap is a native bitmap handle, and 0 means the command has no image.
                    if (pCommand != null && pCommand.Bitmap != 0)
                    {
                        try
                        {
                            // The integer handle is widened into an IntPtr, the type
                            // Image.FromHbitmap expects.
                            System.IntPtr intPtr = new System.IntPtr(pCommand.Bitmap);

                            // Any failure while converting the handle is caught here alone, so the
                            // Tag and Name already set are kept.
                            Bitmap Bmp = Image.FromHbitmap(intPtr);
                            // With no argument, MakeTransparent treats the colour of the
                            // bottom-left pixel as the background.
                            Bmp.MakeTransparent();
                            aBL_AddImageTool.Glyph = Bmp;
                        }
                        catch
                        { }
                    }
                }
                catch { }
            }
            // The hint, caption and icon are applied whether or not command creation succeeded.
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }
            
            //20150621 增加针对有图标的情况
            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    // A missing icon file is skipped silently, and the item keeps whatever glyph
                    // it already had.
                    if (File.Exists(abPath))
                    {
                        // The file is read into a new Bitmap on each call, so two items naming the
                        // same file each get their own image object.
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // The item has to be registered with the ribbon before any link to it is made from the
            // popup menu or the quick-access toolbar.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });

            // A 右键菜单 item is also linked into the default popup menu passed to Initialize. 分组 then
            // draws a separator before it there too.
            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    // AddItem returns the popup link, and the separator is set on that link only.
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                // quickItem is the same object as the button, so this changes the button's own
                // Glyph. For large icons the small glyph becomes the large image.
                BarButtonItem quickItem = aBL_AddImageTool;
                // A failure while linking into the quick-access toolbar is swallowed, and the
                // button stays in the ribbon and its other placements.
                try
                {
                    
                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    // A quick-access link is added here and again by ReadQuickAccessToolBar when
                    // the node sits under 快捷工具栏 with 快捷按钮 set.
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }
                catch { }
            }
            return aBL_AddImageTool;
        }
     
        /// <summary>
        /// Unlike InitButton, command creation here is not in a try, so a bad path or class name
        /// stops the build. The item keeps the XML 名称, not the command name.
        /// </summary>
        private BarCheckItem InitCheck(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // A check item's name comes from 名称 and not from its command. UpdateContent(string)
            // and FindCommand must therefore be given 名称 to find it.
            BarCheckItem aBL_AddImageTool = new BarCheckItem();
            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            // Both command statements in this block sit outside any try, so an exception from
            // CreateCommand or SetSubType propagates out of BuildToolbar.
            if (!isPreview)
            {
            ICommand pCommand = (m_pFramework.BarManager as BarManagerClass).CreateCommand(pRibbonBarItem.Path, pRibbonBarItem.ClassName);
            if (pRibbonBarItem.IsInitializeCommand) m_pFramework.AddInitializeCommand(pCommand);

                // The Tag is set before the subtype, so only a failing SetSubType stops this item
                // once its command exists.
                aBL_AddImageTool.Tag = pCommand;
                // The command must implement ICommandSubType when 子类 is given, or the call fails
                // with a null reference.
                if (!(pRibbonBarItem.SubType == -1))
                    (pCommand as ICommandSubType).SetSubType(pRibbonBarItem.SubType);
            }
            // The presentation steps below match InitButton's, but this item's glyph comes only
            // from the icon file, never from the command's bitmap.
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // Registered before any popup or quick-access link, as those links refer to items
            // owned by the ribbon.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });

            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                // quickItem is the same object as the check item. For a large icon, its Glyph is
                // replaced by the large image before the quick-access link is made.
                BarCheckItem quickItem = aBL_AddImageTool;
                try
                {
                    
                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                } catch { }
            }
            return aBL_AddImageTool;
        }

        /// <summary>
        /// Static text carries no command, and its caption is left-aligned.
        /// </summary>
        private BarStaticItem InitStaticText(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // Static text has no command or Tag, so state updates pass over it, while permission
            // visibility leaves it as built.
            BarStaticItem aBL_AddImageTool = new BarStaticItem();
            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            // StringAlignment.Near places the caption at the leading edge of the item.
            aBL_AddImageTool.TextAlignment = System.Drawing.StringAlignment.Near;
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // Registered even without a command, so it can still be linked from page groups, menus
            // and the popup menu.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });

            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                BarStaticItem quickItem = aBL_AddImageTool;
                try
                {
                    
                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }
                catch { }
            }
            return aBL_AddImageTool;
        }
        
        /// <summary>
        /// Text edits carry no command. Their state comes only from the repository item, which
        /// takes the XML 名称.
        /// </summary>
        private BarEditItem InitTextEdit(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // The text edit's value lives in the repository editor attached below. The builder
            // wires no command to it, so other code has to reach it by name.
            BarEditItem aBL_AddImageTool = new BarEditItem();

            //2011-10-20 新增加
            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            // BeginInit is called before the repository item is configured and added to the
            // ribbon.
            textEditItem.BeginInit();
            // Adding the repository item to the ribbon's RepositoryItems puts it under the
            // ribbon's management, alongside every other editor the builder creates.
            ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]{textEditItem}); 
            // With AutoHeight off, the editor takes the height of its bar row instead of sizing
            // itself to its font.
            textEditItem.AutoHeight = false;
            // The repository item and the bar item both take 名称, so either can be found by the
            // same string.
            textEditItem.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Edit = textEditItem;

            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // The edit item is registered so that the section reader's links and the popup menu
            // can refer to it.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });

            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                BarEditItem quickItem = aBL_AddImageTool;
                try
                {

                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }
                catch { }
            }
            return aBL_AddImageTool;
        }

        /// <summary>
        /// The combo gets a default repository item with a drop-down button. A command that
        /// implements IBarEditItem gets a fresh combo of width 100 instead, and receives the bar
        /// item so it can fill and handle it itself.
        /// </summary>
        private BarEditItem InitComBoxEdit(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            BarEditItem aBL_AddImageTool = new BarEditItem();

            // The default combo has one drop-down button and no entries. It stays the editor
            // whenever no command replaces it below.
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboxEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            comboxEditItem.BeginInit();
            // The default repository item is registered with the ribbon even when a command later
            // swaps in a different one.
            ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { comboxEditItem });
            comboxEditItem.AutoHeight = false;
            comboxEditItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            aBL_AddImageTool.Edit = comboxEditItem;

            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;

            // Command creation depends on isPreview, as in the other command-backed factories; in
            // preview the combo keeps its default editor and gets no Tag.
            if (!isPreview)
            {
            // Not wrapped in a try: a command that cannot be created stops the build.
            ICommand pCommand = (m_pFramework.BarManager as BarManagerClass).CreateCommand(pRibbonBarItem.Path, pRibbonBarItem.ClassName);
            if (pRibbonBarItem.IsInitializeCommand) m_pFramework.AddInitializeCommand(pCommand);
            

            // For example, a command implementing IBarEditItem and named Scale gets a combo named
            // Scale_ItemComboBox, and the bar item becomes 100 wide. Any other command leaves the
            // default combo, with its drop-down button, in place.
            if (pCommand is IBarEditItem)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboxEditItem1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                //20160629 增加
                aBL_AddImageTool.Width = 100;
                // Replacing Edit detaches the default combo from this item. The replacement has no
                // drop-down button added here, so any buttons must come from the command.
                aBL_AddImageTool.Edit = comboxEditItem1;
                comboxEditItem1.AutoHeight = false;
                comboxEditItem1.Name = pCommand.Name + "_ItemComboBox";
                (pCommand as IBarEditItem).BarEditItem = aBL_AddImageTool;
            }
                // The Tag is set for every command created, not only IBarEditItem ones, so
                // UpdateContent copies Enabled and permission visibility to combos too.
                aBL_AddImageTool.Tag = pCommand;
            }
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // The combo is registered after any command has received the bar item, so the command
            // already holds the item when the ribbon takes it.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });

            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                BarEditItem quickItem = aBL_AddImageTool;
                try
                {

                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }
                catch { }
            }
            return aBL_AddImageTool;
        }

        /// <summary>
        /// Menus carry no command. Their entries are added afterwards by ReadMenu from the node's
        /// children.
        /// </summary>
        private BarSubItem InitMenu(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // A menu takes its name from 名称 and has no Tag, so FindCommand returns null for it and
            // state updates pass over it.
            BarSubItem aBL_AddImageTool = new BarSubItem();
            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // Registered before ReadMenu runs, because submenu entries are linked into this
            // already registered item.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });
            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                BarSubItem quickItem = aBL_AddImageTool;
                try
                {
                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }catch{}
            }

            return aBL_AddImageTool;
        }

        /// <summary>
        /// Button groups are never added to the default popup menu, even when 右键菜单 is set. Their
        /// children come from ReadButtonGroup.
        /// </summary>
        private BarButtonGroup InitButtonGroup(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // Button groups take 名称 and carry no command. Their children, read later, each bring
            // their own.
            BarButtonGroup aBL_AddImageTool = new BarButtonGroup();
            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // Must be in the ribbon's Items before ReadButtonGroup links children into it.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });


            // Button groups can still be placed on the quick-access toolbar through 快捷按钮, even
            // though they never join the popup menu.
            if (pRibbonBarItem.IsQuickTool)
            {
                BarButtonGroup quickItem = aBL_AddImageTool;
                try
                {
                    
                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }
                catch { }
            }
            return aBL_AddImageTool;
        }

        /// <summary>
        /// Check edits carry no command. The caption is drawn on the far side of a 20-pixel editor
        /// so the label follows the box.
        /// </summary>
        private BarEditItem InitCheckEdit(RibbonControl ribbonControl1, RibbonBarItem pRibbonBarItem)
        {
            // A check edit keeps its checked value in its repository editor. No command is created
            // for it, so UpdateContent never writes its state.
            BarEditItem aBL_AddImageTool = new BarEditItem();
            //20150621
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            checkEditItem.BeginInit();
            // The check editor is registered with the ribbon's repository before it is configured,
            // as in the text and combo factories.
            ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { checkEditItem });
            checkEditItem.AutoHeight = false;
            checkEditItem.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Edit = checkEditItem;
            aBL_AddImageTool.Name = pRibbonBarItem.Name;
            aBL_AddImageTool.Hint = pRibbonBarItem.ToolTip;
            // Far alignment puts the caption on the far side of the check box, so the box comes
            // first and its label follows.
            aBL_AddImageTool.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            // The 20-pixel width is roughly the size of the check box itself, so the item takes
            // little room in its group.
            aBL_AddImageTool.Width = 20;
            if (pRibbonBarItem.IsShowName)
            {
                aBL_AddImageTool.Caption = pRibbonBarItem.Text;
            }
            else
            {
                aBL_AddImageTool.Caption = "";
            }

            if (pRibbonBarItem.IconPath != "")
            {
                if (!pRibbonBarItem.IsLargeIcon)
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.Glyph = Bmp;
                    }
                }
                else
                {
                    string abPath = PathHelper.GetAbsolutePath(pRibbonBarItem.IconPath);
                    if (File.Exists(abPath))
                    {
                        Bitmap Bmp = new Bitmap(abPath);
                        aBL_AddImageTool.LargeGlyph = Bmp;
                    }
                }
            }

            // Registered like the other editors, so page groups, the popup menu and the
            // quick-access toolbar can link it.
            ribbonControl1.Items.AddRange(new BarItem[] { aBL_AddImageTool });

            if (pRibbonBarItem.IsPopupMenu)
            {
                if (pRibbonBarItem.BeginGroup)
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool).BeginGroup = true;
                }
                else
                {
                    m_pDefaultPopupMenu.AddItem(aBL_AddImageTool);
                }
            }
            if (pRibbonBarItem.IsQuickTool)
            {
                BarEditItem quickItem = aBL_AddImageTool;
                try
                {
                    
                    if (!pRibbonBarItem.IsLargeIcon)
                    {
                        quickItem.Glyph = aBL_AddImageTool.Glyph;
                    }
                    else
                    {
                        quickItem.Glyph = aBL_AddImageTool.LargeGlyph;
                    }
                    ribbonControl1.Toolbar.ItemLinks.Add(quickItem);
                }
                catch { }
            }
            return aBL_AddImageTool;
        }
        #endregion
               
        /// <summary>
        /// 根据权限设置按钮是否显示
        /// </summary>
        private void ResetBarItemVisibility(BarItem pBarItem, string permissionNumber)
        {
            // An item is shown only when a user is logged in and holds the permission. With no
            // logged-in user, every command-backed item becomes hidden on the next refresh or
            // update.
            if (FrameworkContext.Current.LoginUser != null && FrameworkContext.Current.LoginUser.HasPermission(permissionNumber))
                pBarItem.Visibility = BarItemVisibility.Always;
            else
                pBarItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// 重置工具条Category的显示设置
        /// </summary>
        /// <param name="pRibbonControl"></param>
        private void ResetBarManagerCategoryVisibility(RibbonControl pRibbonControl)
        {
        }
    }
}
