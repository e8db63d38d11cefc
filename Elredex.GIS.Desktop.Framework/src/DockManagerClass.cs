/*
 * Keeps a registry of dockable windows and hosts each one in a DevExpress dock panel created
 * through the dock manager object assigned from outside. That object must be set before any
 * docking call, because both docking methods cast it to create panels. Each docking call first
 * searches the registry and re-shows a window that is already registered instead of creating
 * another panel. CloseWindow removes a window from the registry so it can be docked again. UID
 * lookup and the Next/Reset enumeration read the same array, and the enumeration cursor is a field
 * shared by all callers.
 */
namespace Elredex.GIS.Desktop.Framework
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ESRI.ArcGIS.Controls;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.SystemUI;
    using ESRI.ArcGIS.Display;
    using DevExpress.XtraBars.Docking;

    /// <summary>
    /// 停靠窗口管理器
    /// </summary>
    public class DockManagerClass : IDockManager, IDockManagerEvents, IEnumDockableWindow
    {
        /// <summary>
        /// Set by the host through DockManager; the docking methods cast it to a DevExpress
        /// DockManager, so it must be assigned before they run.
        /// </summary>
        private object m_pDockManager = null;
        /// <summary>
        /// Registry of docked windows in docking order; docking, closing, lookup and enumeration
        /// all use it.
        /// </summary>
        private ESRI.ArcGIS.esriSystem.IArray m_pArray = null;
        /// <summary>
        /// Index of the element the next call to Next returns.
        /// </summary>
        private int m_Current = 0;
        private bool m_bCanDo = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DockManagerClass()
        {
            m_pArray = new ESRI.ArcGIS.esriSystem.ArrayClass();
        }

        #region  IDockManager 成员
        /// <summary>
        /// 获取或设置停靠窗体
        /// </summary>
        public object DockManager
        {
            get { return m_pDockManager; }
            set { m_pDockManager = value; }
        }

        /// <summary>
        /// Event stub with no subscriber in the shown code.
        /// </summary>
        private void DockManagerClass_ActiveContentChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 停靠窗口
        /// </summary>
        /// <param name="pDockableWindow"></param>
        public void DockWindow(IDockableWindow pDockableWindow)
        {
            ///如果已经存在，则激活已存在的窗口
            for (int i = 0; i < m_pArray.Count; i++)
            {
                //使用对象的FullName进行对比，相同表示已经保存，则只使其显示，然后返回。
                if (pDockableWindow.GetType().FullName == m_pArray.get_Element(i).GetType().FullName)
                {
                    (m_pArray.get_Element(i) as DockControl).Show();
                    // The argument is dropped when the registry already holds another instance of
                    // the same type, and the registered instance is shown. For example, docking
                    // two separate instances of one window class shows the first instance twice.
                    return;
                }
            }
            ///如果这个UI窗口还没有被保存，则停靠并且被数组保存。
            DevExpress.XtraBars.Docking.DockPanel pDockContent = (m_pDockManager as DevExpress.XtraBars.Docking.DockManager).AddPanel((DevExpress.XtraBars.Docking.DockingStyle)(pDockableWindow as DockControl).ShowHint);
            (pDockableWindow as DockControl).DockPanel = pDockContent;

            // The caption is copied once at docking time.
            pDockContent.Text = pDockableWindow.Caption;
            // The window's current size becomes the panel's floating size.
            pDockContent.FloatSize = (pDockableWindow as DockControl).Size;
            if (ShowHintStyle.Float == (pDockableWindow as DockControl).ShowHint)
            {
                // This uses the window's own stored point, whereas DockWindowAtLocation uses the
                // caller's point.
                pDockContent.FloatLocation = (pDockableWindow as DockControl).FloatPoint;
            }
            (pDockableWindow as DockControl).Dock = DockStyle.Fill;
            // The window was set to fill before it is added, so it resizes with the panel.
            pDockContent.Controls.Add(pDockableWindow as DockControl);
            //将新建的停靠面板保存到这个DockableWindow的DockPanel上，这个DockableWindow是作为参数传进来的。
            (pDockableWindow as DockControl).DockPanel = pDockContent;
            // Registering the window makes later calls re-show it instead of docking it again.
            m_pArray.Add(pDockableWindow);
        }

        private void pDockContent_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 在指定位置进行停靠窗口
        /// </summary>
        /// <param name="pDockableWindow"></param>
        /// <param name="screenPoint"></param>
        public void DockWindowAtLocation(IDockableWindow pDockableWindow, System.Drawing.Point screenPoint)
        {
            ///如果已经存在，则激活已存在的窗口
            for (int i = 0; i < m_pArray.Count; i++)
            {
                // Here identity is by ID rather than type, unlike DockWindow.
                if (pDockableWindow.ID == (m_pArray.get_Element(i) as IDockableWindow).ID)
                {
                    (m_pArray.get_Element(i) as DockControl).Show();
                    // An already registered window is only re-shown, and screenPoint is ignored,
                    // so the window does not move.
                    return;
                }
            }
            ///如果这个UI窗口还没有被保存。
            DevExpress.XtraBars.Docking.DockPanel pDockContent = (m_pDockManager as DevExpress.XtraBars.Docking.DockManager).AddPanel((DevExpress.XtraBars.Docking.DockingStyle)(pDockableWindow as DockControl).ShowHint);
            pDockContent.Text = pDockableWindow.Caption;
            pDockContent.FloatSize = (pDockableWindow as DockControl).Size;
            if (ShowHintStyle.Float == (pDockableWindow as DockControl).ShowHint)
            {
                // Only a floating panel takes screenPoint; other panels are placed by their
                // docking style.
                pDockContent.FloatLocation = screenPoint;
            }
            (pDockableWindow as DockControl).Dock = DockStyle.Fill;
            pDockContent.Controls.Add(pDockableWindow as DockControl);

            (pDockableWindow as DockControl).DockPanel = pDockContent;
            // Once registered, the window is found by later calls to either docking method.
            m_pArray.Add(pDockableWindow);

        }
        /// <summary>
        /// 隐藏窗口
        /// </summary>
        /// <param name="pDockableWindow"></param>
        public void HideWindow(IDockableWindow pDockableWindow)
        {
            // A hidden window stays registered, so a later DockWindow call re-shows it instead of
            // building a new panel.
            if (pDockableWindow is DockControl)
            {
                (pDockableWindow as DockControl).Hide();
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="pDockableWindow"></param>
        public void CloseWindow(IDockableWindow pDockableWindow)
        {
            // A window that is not a DockControl is neither unregistered nor closed.
            if (pDockableWindow is DockControl)
            {
                for (int i = 0; i < m_pArray.Count; i++)
                {
                    // Reference comparison; only the exact registered instance is removed, and
                    // only the first match.
                    if (((IDockableWindow)m_pArray.get_Element(i)) == pDockableWindow)
                    {
                        // Unregistering before Close means that docking the same type or ID later
                        // builds a new panel.
                        m_pArray.Remove(i);
                        break;
                    }
                }
                (pDockableWindow as DockControl).Close();
            }
        }
        /// <summary>
        /// 根据UID获取指定的窗口
        /// </summary>
        /// <param name="dockWnd"></param>
        /// <returns></returns>
        public IDockableWindow GetDockableWindow(ESRI.ArcGIS.esriSystem.UID dockWnd)
        {
            // Scans the registry in docking order, and the first window with a matching UID is
            // returned.
            for (int i = 0; i < m_pArray.Count; i++)
            {
                IDockableWindow findDockWindow = m_pArray.get_Element(i) as IDockableWindow;
                if (findDockWindow == null) continue;
                // Windows without an ID are skipped; comparison is on the UID value.
                if (findDockWindow.ID != null && findDockWindow.ID.Value.Equals(dockWnd.Value))
                {
                    return findDockWindow;
                }
            }
            // Returns null when no registered window matches, which includes the case of an empty
            // registry.
            return null;
        }
        /// <summary>
        /// 获取窗口枚举
        /// </summary>
        /// <returns></returns>
        public IEnumDockableWindow DockableWindows()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region IEnumDockableWindow成员
        /// <summary>
        /// 获取下一个窗口
        /// </summary>
        /// <returns></returns>
        public IDockableWindow Next()
        {
            // Enumeration cursor shared by all callers; call Reset before each pass. Removing
            // windows mid-pass can skip one.
            if (m_Current == m_pArray.Count)
            {
                // Example: with two windows registered, successive calls return element 0, then
                // element 1, then null while m_Current stays at 2.
                return null;
            }
            else
            {
                m_Current++;
                return m_pArray.get_Element(m_Current - 1) as IDockableWindow;
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Only the cursor is reset; the registry is left unchanged.
            m_Current = 0;
        }
        #endregion
    }
}
