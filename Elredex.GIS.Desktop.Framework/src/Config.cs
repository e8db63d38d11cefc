/*
 * Picks the toolbar style for the desktop shell and hands out the matching factory. That factory
 * reads configuration keys and builds the main form, toolbar binder and builder for its style.
 * ToolbarFactories keeps one static current factory, so CreateFactory must run before
 * GetCurrentFactory returns anything but null. The Xtra and Ribbon factories differ only in the
 * appSettings keys they read and the binder and builder classes they construct. PopupMenuClass
 * lets a DevExpress popup menu take items by name and enables them from their attached ArcGIS
 * commands, and ObjectWrap gives layers, datasets and fields a display name through ToString.
 */
namespace Elredex.GIS.Desktop.Framework
{
    using System;
    using System.Configuration;
    using System.Windows.Forms;

    /// <summary>
    /// 工具栏类型枚举
    /// </summary>
    public enum ToolbarStyle
    {
        /// <summary>
        /// DevExpress UI样式
        /// </summary>
        Xtra = 0,
        /// <summary>
        /// 新版Ribbon UI样式
        /// </summary>
        Ribbon = 1
    }

    /// <summary>
    /// 配置文件类型
    /// </summary>
    public enum ConfigType
    {
        /// <summary>
        /// 界面UI配置文件
        /// </summary>
        MainFormUI,
        /// <summary>
        /// 工具条状态配置文件
        /// </summary>
        ToolbarState
    }

    /// <summary>
    /// 工具栏工厂抽象接口
    /// </summary>
    public class ToolbarFactories
    {
        /// <summary>
        /// 所有工具栏工厂的集合
        /// </summary>
        private static IToolbarFactory[] m_toolbarFactories = { new XtraToolbarFactory(), new RibbonToolbarFactory() };
        /// <summary>
        /// Shared by every caller through the static class; it stays null until CreateFactory is
        /// called, and each later call replaces it.
        /// </summary>
        private static IToolbarFactory m_currentToolbarFactory = null;

        /// <summary>
        /// 创建工具栏创建工厂
        /// </summary>
        /// <param name="toolbarStyle"></param>
        /// <returns></returns>
        public static IToolbarFactory CreateFactory(ToolbarStyle toolbarStyle)
        {
            // The enum value is used as an array position, so the order of m_toolbarFactories must
            // follow ToolbarStyle: Xtra = 0 picks XtraToolbarFactory and Ribbon = 1 picks
            // RibbonToolbarFactory.
            int index = (int)toolbarStyle;
            m_currentToolbarFactory = m_toolbarFactories.Length >= index ? m_toolbarFactories[index] : null;
            return m_currentToolbarFactory;
        }

        /// <summary>
        /// 获取当前类型的工具栏工厂
        /// </summary>
        /// <returns></returns>
        public static IToolbarFactory GetCurrentFactory()
        {
            // Returns the factory chosen by the last CreateFactory call, or null if none has been
            // made yet.
            return m_currentToolbarFactory;
        }
    }

    /// <summary>
    /// Xtra工具栏工厂类
    /// </summary>
    public class XtraToolbarFactory : IToolbarFactory
    {
        /// <summary>
        /// 获取指定类型的配置文件路径
        /// </summary>
        /// <param name="configType">配置文件类型</param>
        /// <returns></returns>
        public string GetConfigFile(ConfigType configType)
        {
            // Any value other than ToolbarState, which with the two enum members means MainFormUI,
            // reads the main-form UI key; the indexer returns null when the key is absent from
            // appSettings.
            string config = configType == ConfigType.ToolbarState ? "XtraToolbarStateConfig" : "XtraMainFormUIConfig";
            return ConfigurationSettings.AppSettings[config];
        }

        /// <summary>
        /// 创建主窗体实例
        /// </summary>
        /// <returns></returns>
        public Form CreateMainForm()
        {
            // The appSettings value names the form type for InstantiationHelper; the as cast
            // yields null if the created object is not a Form.
            return InstantiationHelper.CreateInstance(ConfigurationSettings.AppSettings["XtraMainForm"]) as Form;
        }

        /// <summary>
        /// 创建工具栏集合绑定器
        /// </summary>
        /// <param name="buddyControl">绑定器的宿主</param>
        /// <returns></returns>
        public IToolbarBinder CreateToolbarBinder(object buddyControl)
        {
            // The buddy control is expected to be the DevExpress BarManager; the binder keeps it
            // through an as cast.
            return new XtraToolbarBinder(buddyControl);
        }

        /// <summary>
        /// 创建工具栏集合构建器
        /// </summary>
        /// <returns></returns>
        public IToolbarBuilder CreateToolbarBuilder()
        {
            return new XtraToolbarBuilder();
        }
    }

    /// <summary>
    /// Ribbon工具栏工厂类
    /// </summary>
    public class RibbonToolbarFactory : IToolbarFactory
    {
        /// <summary>
        /// 获取指定类型的配置文件路径
        /// </summary>
        /// <param name="configType">配置文件类型</param>
        /// <returns></returns>
        public string GetConfigFile(ConfigType configType)
        {
            // Same key selection as the Xtra factory, with Ribbon-prefixed appSettings keys.
            string config = configType == ConfigType.ToolbarState ? "RibbonToolbarStateConfig" : "RibbonMainFormUIConfig";
            return ConfigurationSettings.AppSettings[config];
        }

        /// <summary>
        /// 创建主窗体实例
        /// </summary>
        /// <returns></returns>
        public Form CreateMainForm()
        {
            return InstantiationHelper.CreateInstance(ConfigurationSettings.AppSettings["RibbonMainForm"]) as Form;
        }

        /// <summary>
        /// 创建工具栏集合绑定器
        /// </summary>
        /// <param name="buddyControl">绑定器的宿主</param>
        /// <returns></returns>
        public IToolbarBinder CreateToolbarBinder(object buddyControl)
        {
            // Expects the RibbonControl as the buddy control.
            return new RibbonToolbarBinder(buddyControl);
        }

        /// <summary>
        /// 创建工具栏集合构建器
        /// </summary>
        /// <returns></returns>
        public IToolbarBuilder CreateToolbarBuilder()
        {
            return new RibbonToolbarBuilder();
        }
    }

    /// <summary>
    /// 右键快捷菜单
    /// </summary>
    public class PopupMenuClass : IPopupMenu
    {
        /// <summary>
        /// Null until PopupMenu is set to a DevExpress PopupMenu; every member checks it and does
        /// nothing while it is null.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu m_pPopupMenu;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PopupMenuClass()
        {
            m_pPopupMenu = null;
        }
        /// <summary>
        /// 右键菜单容器
        /// </summary>
        public object PopupMenu
        {
            set
            {
                // Any other object type leaves the field null, and the wrapper then does nothing.
                m_pPopupMenu = value as DevExpress.XtraBars.PopupMenu;
            }
        }
        /// <summary>
        /// 增加子菜单
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="bGroup"></param>
        public void AddItem(string sName, bool bGroup)
        {
            if (m_pPopupMenu != null)
            {
                DevExpress.XtraBars.BarItem pbarItem = null;
                if (m_pPopupMenu.Manager != null)
                {
                    // Items are looked up by name in the menu's BarManager, so the menu must
                    // already be bound to a manager, as XtraToolbarBinder.BindPopupMenu does; an
                    // unknown name adds nothing.
                    pbarItem = m_pPopupMenu.Manager.Items[sName];
                    if (pbarItem != null)
                    {
                        // Copies the command's current Enabled state at the moment the item is
                        // added, so the menu shows the state at open time.
                        if (pbarItem.Tag is ESRI.ArcGIS.SystemUI.ICommand)
                        {
                            pbarItem.Enabled = (pbarItem.Tag as ESRI.ArcGIS.SystemUI.ICommand).Enabled;
                        }
                        if (bGroup)
                        {
                            // BeginGroup on the returned link draws a separator before this item.
                            m_pPopupMenu.AddItem(pbarItem).BeginGroup = true;
                        }
                        else
                        {
                            m_pPopupMenu.AddItem(pbarItem);    
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            if (m_pPopupMenu != null)
            {
                // Removes the links only; the bar items stay registered in the manager and can be
                // added again by AddItem.
                m_pPopupMenu.ItemLinks.Clear();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            if (m_pPopupMenu != null)
            {
                // Re-reads the ArcGIS command's Enabled flag for each item already on the menu;
                // items whose Tag is not an ICommand keep their state.
                for (int i = 0; i < m_pPopupMenu.ItemLinks.Count; i++)
                {
                    DevExpress.XtraBars.BarItem pbarItem = m_pPopupMenu.ItemLinks[i].OwnerItem;
                    if (pbarItem != null && pbarItem.Tag is ESRI.ArcGIS.SystemUI.ICommand)
                    {
                        pbarItem.Enabled = (pbarItem.Tag as ESRI.ArcGIS.SystemUI.ICommand).Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// 右键菜单是否可见
        /// </summary>
        public bool Visible
        {
            get
            {
                if (m_pPopupMenu != null)
                {
                    return m_pPopupMenu.Visible;
                }
                return false;
            }
            set
            {
                if (m_pPopupMenu != null)
                {
                    // Only false has an effect, which hides the popup; setting true leaves the
                    // menu as it is.
                    if (value == false)
                    {
                        m_pPopupMenu.HidePopup();
                    }
                }
            }
        }
    }


    /// <summary>
    /// 包装对象类
    /// </summary>
    public class ObjectWrap
    {
        /// <summary>
        /// 指定的对象
        /// </summary>
        protected object m_pobject;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="object"></param>
        public ObjectWrap(object @object) { m_pobject = null; m_pobject = @object; }
        /// <summary>
        /// 所包装的对象
        /// </summary>
        public object Object { get { return m_pobject; } set { m_pobject = value; } }

        /// <summary>
        /// 重载ToString函数
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The checks run in this order, so an object that is both a layer and a dataset shows
            // its layer name. A dataset shows BrowseName, a field shows its alias, and anything
            // else, null included, shows an empty string.
            if (m_pobject is ESRI.ArcGIS.Carto.ILayer)
            {
                ESRI.ArcGIS.Carto.ILayer pLayer = m_pobject as ESRI.ArcGIS.Carto.ILayer;
                return pLayer.Name;
            }
            else if (m_pobject is ESRI.ArcGIS.Geodatabase.IDataset)
            {
                ESRI.ArcGIS.Geodatabase.IDataset pDataset = m_pobject as ESRI.ArcGIS.Geodatabase.IDataset;
                return pDataset.BrowseName;
            }
            else if (m_pobject is ESRI.ArcGIS.Geodatabase.ITable)
            {
                ESRI.ArcGIS.Geodatabase.IDataset pDataset = m_pobject as ESRI.ArcGIS.Geodatabase.IDataset;
                return pDataset.Name;
            }
            else if (m_pobject is ESRI.ArcGIS.Geodatabase.IField)
            {
                ESRI.ArcGIS.Geodatabase.IField pField = m_pobject as ESRI.ArcGIS.Geodatabase.IField;
                return pField.AliasName;
            }
            return "";
        }
    }
}
