/*
 * Connects toolbar items and popup menus to the DevExpress host of the chosen toolbar style: a
 * BarManager for Xtra and a RibbonControl for Ribbon. Each binder keeps the host passed to its
 * constructor, subscribes a caller's click handler to it and attaches popup menus to it.
 */
namespace Elredex.GIS.Desktop.Framework
{
    using System;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;

    /// <summary>
    /// XtraBar工具条绑定器
    /// </summary>
    public class XtraToolbarBinder : IToolbarBinder
    {
        private BarManager m_barManager;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="buddyControl">绑定的宿主控件</param>
        public XtraToolbarBinder(object buddyControl)
        {
            // A host of any other type leaves the field null.
            m_barManager = buddyControl as BarManager;
        }

        /// <summary>
        /// 绑定由宿主控件触发的工具箱项目单击事件
        /// </summary>
        /// <param name="d">事件委托</param>
        public void BindItemClick(Delegate d)
        {
            // The delegate must be an ItemClickEventHandler; any other type casts to null, and
            // subscribing null adds nothing.
            m_barManager.ItemClick += d as ItemClickEventHandler;
        }

        /// <summary>
        /// 绑定自定义弹出菜单
        /// </summary>
        /// <param name="menus">一组菜单</param>
        public void BindPopupMenu(params PopupMenu[] menus)
        {
            foreach (PopupMenu menu in menus)
            {
                // Setting Manager is what lets PopupMenuClass.AddItem find items by name in this
                // manager.
                menu.Manager = m_barManager;
            }
        }
    }

    /// <summary>
    /// Ribbon工具条绑定器
    /// </summary>
    public class RibbonToolbarBinder : IToolbarBinder
    {
        private RibbonControl m_ribbonControl;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="buddyControl">绑定的宿主控件</param>
        public RibbonToolbarBinder(object buddyControl)
        {
            m_ribbonControl = buddyControl as RibbonControl;
        }

        /// <summary>
        /// 绑定由宿主控件触发的工具箱项目单击事件
        /// </summary>
        /// <param name="d">事件委托</param>
        public void BindItemClick(Delegate d)
        {
            m_ribbonControl.ItemClick += d as ItemClickEventHandler;
        }

        /// <summary>
        /// 绑定自定义弹出菜单
        /// </summary>
        /// <param name="menus">一组菜单</param>
        public void BindPopupMenu(params PopupMenu[] menus)
        {
            foreach (PopupMenu menu in menus)
            {
                // Ribbon menus are attached through the Ribbon property instead of Manager.
                menu.Ribbon = m_ribbonControl;
            }
        }
    }
}
