/*
 * Builds a DevExpress bar and dock-panel UI from XML plugin descriptions and routes item clicks to
 * plugin commands. Callers assign a BarManager through BarManagerControl and a framework through
 * Framework, then call CreateToolBar or CreateDockPanel; toolbar items are only built once both
 * are set. CreateToolBar maps 菜单栏 and 工具栏 nodes to Bar objects, and ReadBarItems walks each 工具
 * node recursively, loading its command through CreateCommand and building a button or submenu.
 * CreateDockPanel fills a NavBarControl whose links carry the command in Tag. Clicks on either
 * surface raise OnItemClickEvent with that command, and OnBarLoadEvent can veto items by their 编号
 * attribute.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using System.Collections.Generic;


namespace Elredex.Framework.Win
{
    /// <summary>
    /// Holds the bar manager, the framework and two popup menus that every build step shares; the
    /// builders and the click handlers all read these fields, so both setters must run before any
    /// XML is loaded.
    /// </summary>
    public class BarManagerControlClass :
        IBarManagerControl,
        IBarManagerItemClickEvents
    {
        /// <summary>
        /// Typed as object and cast with as BarManager at each use, so any other object turns the
        /// builders, lookups and popup setters into no-ops.
        /// </summary>
        private object m_pBarManager = null;            //BarManage控件
        private object m_pBarMessageItem = null;        //状态栏的消息项
        private object m_pMapPositionItem = null;       //状态栏的坐标项
        private object m_pPagePositionItem = null;      //状态栏的页面大小项
        private IFramework m_pFramework = null;         //Framework实现
        private IComponentOperation m_pComponentOp = null;     
        private PopupMenu m_pCustomPopupMenu = null;    //扩展右键菜单
        /// <summary>
        /// Receives items whose 右键菜单 attribute is true while ReadBarItems runs; created in the
        /// constructor so it exists before a manager is attached.
        /// </summary>
        private PopupMenu m_pDefaultPopupMenu = null;   //Framework右键菜单
        /// <summary>
        /// Handlers receive an item's 编号 value and return false to keep that item out of the UI;
        /// with no handler every item is loaded.
        /// </summary>
        public event OnBarLoadEventHandler OnBarLoadEvent;//加载
        /// <summary>
        /// Raised with the IGoldCommand stored in the Tag of a clicked bar item or nav-bar link.
        /// </summary>
        public event OnItemClickEventHandler OnItemClickEvent;//单击
        //状态栏
        private IStatusBar m_pStatusBar = null;
        //工具栏列表
        private IList m_pToolBarList = new ArrayList();

        private Dictionary<String, IGoldCommand> m_existentCommandsCache = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BarManagerControlClass()
        {
            m_pComponentOp = new ComponentOpClass();
            m_pCustomPopupMenu = new PopupMenu();
            m_pDefaultPopupMenu = new PopupMenu();
        }

        public object BarManagerControl
        {
            set
            {
                // Assigning a BarManager subscribes its ItemClick and binds both popup menus to
                // it, so this must happen before SetDefaultPopupContextMenu or
                // SetCustomPopupContextMenu is used.
                m_pBarManager = value;
                if (m_pBarManager as BarManager != null)
                {
                    (m_pBarManager as BarManager).ItemClick +=
                        new ItemClickEventHandler(BarManagerClass_ItemClick);
                    m_pCustomPopupMenu.Manager = (m_pBarManager as BarManager);
                    m_pDefaultPopupMenu.Manager = (m_pBarManager as BarManager);
                }
            }
        }

        /// <summary>
        /// 状态栏
        /// </summary>
        public IStatusBar StatusBar
        {
            get
            {
                return m_pStatusBar;
            }
            set
            {
                m_pStatusBar = value;
            }
        }

        /// <summary>
        /// 菜单的Popup和状态栏事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BarManagerClass_ItemClick(object sender, ItemClickEventArgs e)
        {
            //定制的事件
            if (this.OnItemClickEvent != null)
            {
                // Only items whose Tag holds an IGoldCommand are forwarded; submenus built from
                // nodes without a plugin have a null Tag and are ignored.
                if (e.Item != null)
                {
                    //判断是不是插件
                    IGoldCommand pGoldCommand = e.Item.Tag as IGoldCommand;

                    if (pGoldCommand != null)
                    {
                        if (OnItemClickEvent != null)
                        {
                            OnItemClickEvent(pGoldCommand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks the item up by Name in the manager's Items collection; plugin items are named
        /// after pCommand.Name, so the command name is the key. Returns null when no manager is
        /// attached, the name is unknown or the item carries no command.
        /// </summary>
        public IGoldCommand FindCommand(String sCommandName)
        {
            if (this.m_pBarManager != null && this.m_pBarManager as BarManager != null)
            {
                BarItem pItem = (this.m_pBarManager as BarManager).Items[sCommandName];

                if (pItem != null && pItem.Tag as IGoldCommand != null)
                {
                    return pItem.Tag as IGoldCommand;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据xml生成DockPanel
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <param name="dockPanelHost"></param>
        public void CreateDockPanel(String xmlFile, DockPanel dockPanelHost)
        {
            XmlDocument pDoc = new XmlDocument();
            // Any load or build error, including a missing file, malformed XML or an exception
            // thrown while parsing attributes, is shown as a message and swallowed here.
            try
            {
                pDoc.Load(xmlFile);

                CreateDockPanel(pDoc, dockPanelHost);
            }
            catch
            {
                XtraMessageBox.Show("检查文件" + xmlFile + "是否存在或文件是否符合插件标准!");
                return;
            }
        }

        /// <summary>
        /// Only the first 停靠菜单 child of the root is used: its attributes rename the host panel, a
        /// NavBarControl is added when it has children, and the method returns after it.
        /// </summary>
        public void CreateDockPanel(XmlDocument pXmlDocument, DockPanel dockPanelHost)
        {
            XmlElement pXEle = pXmlDocument.DocumentElement; //根节点
            for (int a = 0; a < pXEle.ChildNodes.Count; a++)
            {
                XmlNode pSubNode = pXEle.ChildNodes[a];//菜单栏

                if (pSubNode.Name.ToLower() == "停靠菜单")
                {
                    // These default to empty strings, so a missing 名称 or 标题 clears the host
                    // panel's name or text.
                    String sDockLocation = "";
                    String sName = "";  //控件名称
                    String sCaption = "";//标题 

                    //读取属性
                    for (int j = 0; j < pSubNode.Attributes.Count; j++)
                    {
                        XmlAttribute pA = pSubNode.Attributes[j];
                        if (pA.Name.ToLower() == "停靠位置")
                            sDockLocation = pA.Value;
                        if (pA.Name.ToLower() == "名称")
                            sName = pA.Value;
                        if (pA.Name.ToLower() == "标题")
                            sCaption = pA.Value;
                    }
                    dockPanelHost.Name = sName;
                    dockPanelHost.Text = sCaption;

                    if (pSubNode.ChildNodes.Count > 0)
                    {
                        // A new control is added on every call, so building twice into the same
                        // host stacks two NavBarControls.
                        NavBarControl pNacBarControl = new NavBarControl();
                        dockPanelHost.Controls.Add(pNacBarControl);
                        pNacBarControl.Dock = System.Windows.Forms.DockStyle.Fill;

                        // Shared buffer passed to ReadDockItem for all 工具 nodes of this dock menu;
                        // items collect here until one marks a group.
                        ArrayList item = new ArrayList();
                        for (int i = 0; i < pSubNode.ChildNodes.Count; i++)
                        {
                            XmlNode pTempNode = pSubNode.ChildNodes[i];
                            // 选项 nodes are recognised but produce nothing.
                            if (pTempNode.Name.ToLower() == "选项")
                            {
                            }
                            else if (pTempNode.Name.ToLower() == "工具")
                            {
                                //解释工具
                                ReadDockItem(item, pTempNode, pNacBarControl);
                            }
                        }
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Attribute holder filled by ReadAttribute; the constructor sets empty strings so unset
        /// text attributes are not null, and SubType -1 marks an absent 子类.
        /// </summary>
        internal class RibbonBarItem
        {
            public RibbonBarItem()
            {
                Id = "";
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
            }

            public String Id;
            public bool BeginGroup;
            public String ClassName;
            public String hooktype;
            public bool IsPopupMenu;
            public bool IsSubBarItem;
            public String Name;
            public String Path;
            public String ShortCut;
            public int SubType;
            public String Text;
            public String ToolTip;
            public bool Visible;
            public String IconPath;
            public bool IsLargeIcon;
            public string ButtonType;
            public bool IsQuickTool;
            public string GroupName;
            public string CommendType;
        }

        /// <summary>
        /// 创建工具条列表
        /// </summary>
        /// <param name="sXmlFileName"></param>
        public void CreateToolBar(String sXmlFileName)
        {
            // Does nothing unless a BarManager has been assigned.
            BarManager pBarManager = m_pBarManager as BarManager;
            if (pBarManager != null)
            {
                //打开Xml文件
                XmlDocument pDoc = new XmlDocument();
                // A missing or malformed file is reported to the user and nothing is built.
                try
                {
                    pDoc.Load(sXmlFileName);
                }
                catch
                {
                    XtraMessageBox.Show("检查文件" + sXmlFileName + "是否存在或文件是否符合插件标准!");
                    return;
                }
                XmlElement pXEle = pDoc.DocumentElement; //根节点
                int id = pBarManager.Bars.Count;
                Bar pBar = null;
                for (int a = 0; a < pXEle.ChildNodes.Count; a++)
                {
                    XmlNode pSubNode = pXEle.ChildNodes[a];//菜单栏

                    // Root children are handled in order: 菜单栏 maps to the main menu, 工具栏 to a
                    // named bar, and anything else is skipped because pBar is reset to null.
                    if (pSubNode.Name.ToLower() == "菜单栏")
                    {
                        //先把系统默认的菜单做一个备份
                        if (pBarManager.MainMenu == null)
                        {
                            // The first 菜单栏 creates the main menu docked at the top in row 0;
                            // later ones reuse it, so items from several files accumulate on the
                            // same menu.
                            pBar = new Bar();
                            pBarManager.Bars.Add(pBar);
                            pBarManager.MainMenu = pBar;

                            // The main menu can be closed, cannot be quick-customised and wraps
                            // onto several rows.
                            pBar.OptionsBar.DisableClose = false;//能否关闭
                            pBar.OptionsBar.AllowQuickCustomization = false;//能否自定义菜单
                            pBar.OptionsBar.DrawDragBorder = false;
                            pBar.OptionsBar.MultiLine = true;//多行显示
                            pBar.OptionsBar.RotateWhenVertical = false;
                            pBar.DockStyle = BarDockStyle.Top;
                            pBar.DockRow = 0;
                            pBar.DockCol = 0;
                        }
                        else
                        {
                            pBar = pBarManager.MainMenu;
                        }
                    }
                    else if (pSubNode.Name.ToLower() == "工具栏")
                    {
                        //解释工具栏
                        string barName = "";
                        //读取属性
                        for (int j = 0; j < pSubNode.Attributes.Count; j++)
                        {
                            // Only the first 名称 attribute is read.
                            XmlAttribute pA = pSubNode.Attributes[j];
                            if (pA.Name.ToLower() == "名称")
                            {
                                barName = pA.Value;
                                break;
                            }
                        }
                        if (barName != null)
                        {
                            // An existing bar with that name is reused, so loading a second file
                            // with the same toolbar name appends to it.
                            pBar = pBarManager.Bars[barName];
                        }
                        // When no bar matches, including a missing or empty 名称, the new bar gets a
                        // generated name and caption rather than the configured one, so a later
                        // lookup by the configured name will not find it.
                        if (pBar == null)
                        {
                            pBar = new Bar();

                            pBar.BarName = pBarManager.GetNewBarName();
                            pBar.Text = pBarManager.GetNewBarName();
                            pBar.Manager = pBarManager;

                            pBar.OptionsBar.AllowQuickCustomization = false;
                            pBar.DockStyle = BarDockStyle.Top;
                            pBarManager.Bars.Add(pBar);
                        }
                    }
                    else
                        pBar = null;

                    if (pBar != null)
                    {
                        ReadBar(pBar, pSubNode);
                    }
                }
            }
        }

        /// <summary>
        /// 解释工具栏
        /// </summary>
        /// <param name="pBar"></param>
        /// <param name="pNode"></param>
        private void ReadBar(Bar pBar, XmlNode pNode)
        {
            // Each 工具 child becomes a top-level item through ReadBarItems with bParentPop false;
            // 选项 nodes are ignored.
            for (int i = 0; i < pNode.ChildNodes.Count; i++)
            {
                XmlNode pTempNode = pNode.ChildNodes[i];
                if (pTempNode.Name.ToLower() == "选项")
                {
                }
                else if (pTempNode.Name.ToLower() == "工具")
                {
                    //解释工具
                    ReadBarItems(pBar, pTempNode, false);
                }
            }
        }

        /// <summary>
        /// 嵌套创建插件
        /// </summary>
        /// <param name="assemblyFile"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        private IGoldCommand CreateCommand(string assemblyFile, string typeName)
        {
            // Returns null when no framework is set, the assembly file does not exist, the
            // assembly fails to load or the created type is not an IGoldCommand.
            IGoldCommand pCmd = null;
            if (m_pFramework != null)
            {
                // A path whose second character is not a colon is taken as relative to the
                // application directory, e.g. Plugins\Map.dll becomes StartupPath\Plugins\Map.dll
                // while D:\x\Map.dll is kept as is.
                if (assemblyFile[1] != ':')
                {
                    assemblyFile = Application.StartupPath + "\\" + assemblyFile;
                }
                if (File.Exists(assemblyFile))
                {
                    System.Reflection.Assembly pRegAssembly = m_pComponentOp.LoadAssembly(assemblyFile);
                    if (pRegAssembly != null)
                    {
                        pCmd = m_pComponentOp.CreateInstance(pRegAssembly, typeName) as IGoldCommand;
                    }

                    // OnCreate receives the framework's Hook before the command is attached to any
                    // item.
                    if (pCmd != null)
                        pCmd.OnCreate(m_pFramework.Hook);
                }
            }

            return pCmd;
        }

        /// <summary>
        ///设置工具子项
        /// </summary>
        /// <param name="items"></param>
        /// <param name="pNode"></param>
        /// <param name="bParentPop"></param>
        private void ReadBarItems(object items, XmlNode pNode, bool bParentPop)
        {
            // Both the framework and a BarManager are required; comment nodes are skipped so they
            // do not create empty items.
            if (m_pFramework == null) return;
            if (!(m_pBarManager is BarManager)) return;
            if (pNode.NodeType.Equals(XmlNodeType.Comment)) return; //过渡注释节点
            BarManager pBarManager = m_pBarManager as BarManager;

            //获取配置文件中的属性值
            String[] sReserved = new String[13];
            // Attribute names map to fixed slots: 0 名称, 1 标题, 2 分组, 3 显示, 4 路径, 5 类名, 6 子类, 7
            // 右键菜单, 8 快捷键, 9 初始加载, 10 图片, 11 提示, 12 编号. Unknown attributes are ignored and absent
            // ones stay null, which each later step tests.
            for (int j = 0; j < pNode.Attributes.Count; j++)
            {
                XmlAttribute p = pNode.Attributes[j];
                switch (p.Name.ToLower())
                {
                    case "名称":
                        sReserved[0] = p.Value;
                        break;
                    case "标题":
                        sReserved[1] = p.Value;
                        break;
                    case "分组":
                        sReserved[2] = p.Value;
                        break;
                    case "显示":
                        sReserved[3] = p.Value;
                        break;
                    case "路径":
                        sReserved[4] = p.Value;
                        break;
                    case "类名":
                        sReserved[5] = p.Value;
                        break;
                    case "子类":
                        sReserved[6] = p.Value;
                        break;
                    case "右键菜单":
                        sReserved[7] = p.Value;
                        break;
                    case "快捷键":
                        sReserved[8] = p.Value;
                        break;
                    case "初始加载":      //默认命令（激活Framework）
                        sReserved[9] = p.Value;
                        break;
                    case "图片":
                        sReserved[10] = p.Value;
                        break;
                    case "提示":
                        sReserved[11] = p.Value;
                        break;
                    case "编号":
                        sReserved[12] = p.Value;
                        break;
                }
            }

            //判断是否判读加载
            IGoldCommand pCommand = null;
            // A plugin is loaded only when both 路径 and 类名 are present.
            if (sReserved[4] != null && sReserved[5] != null)
            {
                try
                {
                    pCommand = CreateCommand(sReserved[4], sReserved[5]);//创建命令插件
                    if (sReserved[6] != null && pCommand != null)
                    {
                        try
                        {
                            int iSubType = int.Parse(sReserved[6]);
                        }
                        catch
                        {
                        }
                    }

                    //如果本插件为初始化插件，作为默认命令先初始化(通常为了针对性的精简减少访问Rebin叠加平台初始化时会访问数据库，这样确保满足需求)
                    if (sReserved[9] != null && pCommand != null)
                    {
                        // An 初始加载 value of true makes this command the framework's DefaultCommand;
                        // an unparsable value counts as false.
                        Boolean IsActive = false;
                        try { IsActive = bool.Parse(sReserved[9]); }
                        catch { }
                        if (IsActive)
                            this.m_pFramework.DefaultCommand = pCommand;
                    }
                }
                catch (Exception)
                {
                    // Any exception while loading the plugin abandons this node together with all
                    // its children.
                    return;
                }
            }
            #region 根据xml配置的按钮添加子项，并配置相应的插件

            //判断是否生成子按钮
            BarItem pBarItem = null;
            // An item is built when the node has a 名称 or a loaded plugin; a loaded command's Name
            // replaces the configured 名称.
            if (sReserved[0] != null || pCommand != null)
            {
                if (pCommand != null)
                {
                    sReserved[0] = pCommand.Name;
                }

                if (pBarItem == null)
                {
                    BarManagerCategory pCategory = null;//分组
                    String sName = "";
                    // A node with children becomes a BarSubItem; its category is 弹出式菜单 when it
                    // sits directly on a Bar, or the parent submenu's caption when nested, each
                    // created on first use and shared afterwards.
                    if (pNode.ChildNodes.Count > 0)
                    {
                        pBarItem = new BarSubItem();
                        //设置关键的属性
                        pBarItem.Tag = pCommand;
                        if (pCommand != null)
                            pBarItem.Name = pCommand.Name;

                        //如果是菜单，添加到弹出式菜单
                        if (items is Bar)
                        {
                            pCategory = pBarManager.Categories["弹出式菜单"];
                            if (pCategory == null)
                            {
                                pCategory = new BarManagerCategory("弹出式菜单", Guid.NewGuid());
                                pBarManager.Categories.Add(pCategory);
                            }
                            pBarItem.Category = pCategory;
                        }
                        else if (items is BarSubItem)//子菜单
                        {
                            sName = (items as BarSubItem).Caption;
                            pCategory = pBarManager.Categories[sName];
                            if (pCategory == null)
                            {
                                pCategory = new BarManagerCategory(sName, Guid.NewGuid());
                                pBarManager.Categories.Add(pCategory);
                            }
                            pBarItem.Category = pCategory;
                        }
                    }
                    else
                    {
                        // A leaf gets a button from CreateBarItem, which returns null without a
                        // command, so a leaf with a 名称 but no plugin produces nothing.
                        pBarItem = CreateBarItem(pCommand);//关联事先定义好的命令属性
                    }
                }
            }
            if (pBarItem != null)//断定属性
            {
                //项标题
                if (sReserved[1] != null)
                {
                    // The caption doubles as the hint until a 提示 attribute overrides it below.
                    pBarItem.Caption = sReserved[1];
                    pBarItem.Hint = pBarItem.Caption;
                }
                //面板的图标
                if (sReserved[10] != null)
                {
                    // A relative image path is resolved by PathHelper; a missing file leaves the
                    // item without a glyph.
                    String sFileName = PathHelper.GetAbsolutePath(sReserved[10]);
                    if (File.Exists(sFileName))
                    {
                        Bitmap pBmp = new Bitmap(sFileName);
                        pBmp.MakeTransparent();
                        pBarItem.Glyph = pBmp;
                    }
                }
                //项提示
                if (sReserved[11] != null)
                {
                    pBarItem.Hint = sReserved[11];
                }
                //项快捷键
                if (sReserved[8] != null)
                {
                    // Buttons parse the text with KeysConverter, e.g. Ctrl+S. Submenus given Alt
                    // plus one key instead get a mnemonic appended to the caption set above, so 文件
                    // with Alt+F becomes 文件(&F); other combinations fall back to a real shortcut.
                    // Unparsable key text throws out of this method.
                    if (!(pBarItem is BarSubItem))
                    {
                        System.Windows.Forms.KeysConverter pCvt = new KeysConverter();
                        Object pKey = pCvt.ConvertFromString(sReserved[8]);
                        System.Windows.Forms.Keys key = (Keys)pKey;
                        String msg = pKey.ToString();
                        pBarItem.ItemShortcut = new BarShortcut((Keys)pCvt.ConvertFromString(sReserved[8]));
                    }
                    else if (pBarItem is BarSubItem)
                    {
                        String sCaption = (pBarItem as BarSubItem).Caption;
                        String[] strs = sReserved[8].Split('+');

                        if (strs.Length == 2 && strs[0].ToLower() == "alt")
                        {
                            (pBarItem as BarSubItem).Caption = sCaption + "(&" + strs[1] + ")";
                        }
                        else
                        {
                            System.Windows.Forms.KeysConverter pCvt = new KeysConverter();
                            Object pKey = pCvt.ConvertFromString(sReserved[8]);
                            System.Windows.Forms.Keys key = (Keys)pKey;
                            String msg = pKey.ToString();
                            pBarItem.ItemShortcut = new BarShortcut((Keys)pCvt.ConvertFromString(sReserved[8]));
                        }
                    }
                }
                //未读取数据库权限加载，添加事件时先判断,这样进行权限管理时只对XML配置的菜单,工具项进行判断
                if (OnBarLoadEvent == null || OnBarLoadEvent.Invoke(sReserved[12]))
                {
                    //增加项
                    pBarManager.Items.Add(pBarItem);
                    // Reached only when OnBarLoadEvent allows the 编号: the item is registered with
                    // the manager and linked to its parent unless 显示 is false, in which case it
                    // stays in Items without a link. 显示, 分组 and 右键菜单 go through bool.Parse, so
                    // values other than true or false throw.
                    BarItemLink pLink = null;
                    if (items is Bar)
                    {
                        //添加到Bar工具栏
                        if (sReserved[3] != null)
                        {
                            if (bool.Parse(sReserved[3]))
                            {
                                pLink = (items as Bar).AddItem(pBarItem);
                            }
                        }
                        else
                        {
                            pLink = (items as Bar).AddItem(pBarItem);
                        }
                    }
                    else if (items is BarSubItem)
                    {
                        //添加到菜单栏
                        if (sReserved[3] != null)
                        {
                            if (bool.Parse(sReserved[3]))
                            {
                                pLink = (items as BarSubItem).AddItem(pBarItem);
                            }
                        }
                        else
                        {
                            pLink = (items as BarSubItem).AddItem(pBarItem);
                        }
                    }
                    // 分组 true draws a separator before this link.
                    if (pLink != null && sReserved[2] != null)
                    {
                        pLink.BeginGroup = bool.Parse(sReserved[2]);
                    }
                    // 右键菜单 true also adds the item to the Framework popup menu with the same group
                    // flag, unless bParentPop is set; the flag is passed down unchanged to
                    // children.
                    if (sReserved[7] != null && m_pDefaultPopupMenu != null && !bParentPop)
                    {
                        //添加到右键菜单
                        if (bool.Parse(sReserved[7]))
                        {
                            if (sReserved[2] != null)
                            {
                                m_pDefaultPopupMenu.AddItem(pBarItem).BeginGroup = bool.Parse(sReserved[2]);
                            }
                            else
                                m_pDefaultPopupMenu.AddItem(pBarItem);
                        }
                    }
                }
                //增加子项
                for (int i = 0; i < pNode.ChildNodes.Count; i++)
                {
                    // Children are processed even when OnBarLoadEvent rejected this item, and they
                    // attach to its submenu.
                    ReadBarItems(pBarItem, pNode.ChildNodes[i], bParentPop);
                }
            }
            #endregion
        }

        /// <summary>
        /// 创建菜单命令
        /// </summary>
        /// <param name="pCommand">命令</param>
        /// <returns>菜单项</returns>
        private BarItem CreateBarItem(IGoldCommand pCommand)
        {
            // Each plugin button gets a fresh item id, the command's name, caption and hint, and
            // the command in Tag for click routing.
            BarItem pMenuItem = null;
            if (m_pBarManager == null)
                return null;
            else if (!(m_pBarManager is BarManager) || pCommand == null)
                return null;
            else
            {
                BarManager pBarManager = m_pBarManager as BarManager;
                BarManagerCategory pCategory = null;
                pMenuItem = new BarButtonItem();
                pMenuItem.Id = pBarManager.GetNewItemId();
                pMenuItem.Name = pCommand.Name;
                pMenuItem.Tag = pCommand;//关联命令
                pMenuItem.Caption = pCommand.Caption;
                if (pCommand.Caption != null)
                {
                    pMenuItem.Hint = pCommand.Caption;
                }

                // The category is the command's Category, or 其他 when that is null or empty; either
                // is created on first use and shared afterwards.
                if (pCommand.Category != null)
                {
                    if (pCommand.Category.Length > 0)
                    {
                        pCategory = pBarManager.Categories[pCommand.Category];
                        if (pCategory == null)
                        {
                            pCategory = new BarManagerCategory(pCommand.Category, Guid.NewGuid());
                            pBarManager.Categories.Add(pCategory);
                        }
                        pMenuItem.Category = pCategory;
                        return pMenuItem;
                    }
                    else
                    {
                        pCategory = pBarManager.Categories["其他"];
                        if (pCategory == null)
                        {
                            pCategory = new BarManagerCategory("其他", Guid.NewGuid());
                            pBarManager.Categories.Add(pCategory);
                        }
                        pMenuItem.Category = pCategory;
                        return pMenuItem;
                    }
                }
                else
                {
                    pCategory = pBarManager.Categories["其他"];
                    if (pCategory == null)
                    {
                        pCategory = new BarManagerCategory("其他", Guid.NewGuid());
                        pBarManager.Categories.Add(pCategory);
                    }
                    pMenuItem.Category = pCategory;
                    return pMenuItem;
                }
            }
        }

        #region IBarManagerControl 成员



        /// <summary>
        ///get FrameWork
        /// </summary>
        public IFramework Framework
        {
            // Must be set before CreateToolBar; ReadBarItems and CreateCommand return early
            // without it.
            set
            {
                this.m_pFramework = value;
            }
        }

        /// <summary>
        /// 设置状态栏文件
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="sInfo"></param>
        public void DisplayStatusInfo(MessageType messageType, String sInfo)
        {
            switch (messageType)
            {
                case MessageType.进度信息:
                    break;
                case MessageType.其他:
                    break;
            }
        }

        /// <summary>
        /// 设置扩展右键菜单
        /// </summary>
        /// <param name="pControl">控件</param>
        public void SetCustomPopupContextMenu(Control pControl)
        {
            // Both popup setters do nothing until a BarManager is assigned.
            if (m_pBarManager as BarManager != null)
            {
                (m_pBarManager as BarManager).SetPopupContextMenu(pControl, m_pCustomPopupMenu);
            }
        }

        /// <summary>
        /// 设置Framework右键菜单
        /// </summary>
        /// <param name="pControl">控件</param>
        public void SetDefaultPopupContextMenu(Control pControl)
        {
            if (m_pBarManager as BarManager != null)
            {
                (m_pBarManager as BarManager).SetPopupContextMenu(pControl, m_pDefaultPopupMenu);
            }
        }
        /// <summary>
        /// 解释停靠插件工具
        /// </summary>
        /// <param name="pBarItem"></param>
        /// <param name="pSubNode"></param>
        /// <param name="navBarControl1"></param>
        private void ReadDockItem(ArrayList pBarItem, XmlNode pSubNode, NavBarControl navBarControl1)
        {
            
                // Buffers each permitted item; when an item with 分组 true arrives, one NavBarGroup
                // titled by its 组名 is created holding every buffered item in order, this one
                // included. Items after the last 分组 item stay buffered and get no link. Items
                // without 编号 or refused by OnBarLoadEvent are skipped.
                if (pSubNode.NodeType.Equals(XmlNodeType.Comment)) return; //过渡注释节点
                //获取所有属性

                RibbonBarItem pRBI = ReadAttribute(pSubNode);
                IGoldCommand pCommand = null;
                if (pRBI != null)
                {
                    if (!string.IsNullOrEmpty(pRBI.Id))
                    {
                        if (OnBarLoadEvent == null || OnBarLoadEvent.Invoke(pRBI.Id))
                        {
                            pBarItem.Add(pRBI);
                            if (pRBI.BeginGroup)   //如果是true表示是个分组
                            {
                                NavBarGroup navBarGroup = new NavBarGroup(pRBI.GroupName);

                                //DevExpress的NavBarControl中包含了NavBarGroupCollection集合对象
                                //接下来是遍历这个集合，并将其属性绑定到navBarControl1中的Groups属性上
                                navBarControl1.BeginUpdate();
                                // BeginUpdate and EndUpdate bracket the additions so the control
                                // redraws once.
                                navBarControl1.Groups.AddRange(new NavBarGroup[] { navBarGroup });
                                for (int i = 0; i < pBarItem.Count; i++)
                                {
                                    RibbonBarItem item = pBarItem[i] as RibbonBarItem;

                                    NavBarItem navitem = new NavBarItem(item.Text);
                                    // The check and the command both use each buffered item's own
                                    // path and class.
                                    if (!string.IsNullOrEmpty(item.Path) && !string.IsNullOrEmpty(item.ClassName))
                                    {
                                        pCommand = CreateCommand(item.Path, item.ClassName);
                                        navitem.Tag = pCommand;
                                    }
                                    // Icons are resolved like toolbar images; missing files are
                                    // skipped.
                                    String sFileName = PathHelper.GetAbsolutePath(item.IconPath);
                                    if (File.Exists(sFileName))
                                    {
                                        Bitmap pBmp = new Bitmap(sFileName);
                                        pBmp.MakeTransparent();
                                        navitem.SmallImage = pBmp;
                                    }

                                    // Each link forwards its command to OnItemClickEvent; links
                                    // without a loaded command do nothing when clicked.
                                    navitem.LinkClicked += (sender, e) =>
                                    {
                                        if (OnItemClickEvent != null)
                                        {
                                            if (e.Link.Item.Tag != null)
                                            {
                                                //判断是不是插件
                                                IGoldCommand tag = e.Link.Item.Tag as IGoldCommand;

                                                if (tag != null)
                                                {
                                                    if (OnItemClickEvent != null)
                                                    {
                                                        OnItemClickEvent(tag);
                                                    }
                                                }
                                            }
                                        }
                                    };

                                    navBarGroup.ItemLinks.Add(navitem);
                                }

                                navBarGroup.Expanded = true;
                                navBarControl1.EndUpdate();

                                // Clearing after each group keeps items from being repeated in the
                                // next group.
                                pBarItem.Clear();
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// 获取标签属性
        /// </summary>
        /// <param name="pSubNode">节点</param>
        /// <returns>标签属性类</returns>
        private RibbonBarItem ReadAttribute(XmlNode pSubNode)
        {
            // Attribute names are matched exactly. 分组 and 显示 keep their defaults on bad values,
            // but 子类, 右键菜单, 大图标 and 快捷按钮 use plain Parse, so a bad value throws through
            // ReadDockItem up to CreateDockPanel.
            String hooksubtype = string.Empty;
            String hooktype = string.Empty;
            RibbonBarItem pRBI = new RibbonBarItem();
            //读取属性

            for (int j = 0; j < pSubNode.Attributes.Count; j++)
            {
                XmlAttribute pA = pSubNode.Attributes[j];
                switch (pA.Name)
                {
                    case "编号":
                        pRBI.Id = pA.Value;
                        break;
                    case "名称":
                        pRBI.Name = pA.Value;
                        break;
                    case "标题":
                        pRBI.Text = pA.Value;
                        break;
                    case "分组":
                        try
                        {
                            pRBI.BeginGroup = bool.Parse(pA.Value);
                        }
                        catch
                        {
                        }
                        break;
                    case "显示":
                        try
                        {
                            pRBI.Visible = bool.Parse(pA.Value);
                        }
                        catch
                        {
                        }
                        break;
                    case "路径":
                        pRBI.Path = pA.Value;
                        break;
                    case "类名":
                        pRBI.ClassName = pA.Value;
                        break;
                    case "子类":
                        pRBI.SubType = int.Parse(pA.Value);
                        break;
                    case "右键菜单":
                        pRBI.IsPopupMenu = bool.Parse(pA.Value);
                        break;
                    case "快捷键":
                        pRBI.ShortCut = pA.Value;
                        break;
                    case "提示":
                        pRBI.ToolTip = pA.Value;
                        break;
                    case "图片":
                        pRBI.IconPath = pA.Value;
                        break;
                    case "大图标":
                        pRBI.IsLargeIcon = bool.Parse(pA.Value);
                        break;
                    case "按钮类型"://按钮类型为菜单和命令两种
                        pRBI.ButtonType = pA.Value;
                        break;
                    case "快捷按钮":
                        pRBI.IsQuickTool = bool.Parse(pA.Value);
                        break;

                    case "组名":
                        pRBI.GroupName = pA.Value;
                        break;
                    case "插件类型":
                        pRBI.CommendType = pA.Value;
                        break;
                }
            }
            return pRBI;
        }
        #endregion
    }
}
