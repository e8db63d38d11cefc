/*
 * A user control that places itself inside a DevExpress dock panel and then forwards caption,
 * show, hide and close calls to that panel. Show(dockManager) must run first: it creates the
 * panel, stores it in m_DockPanel and, when another panel already sits on the same side, joins it
 * as a tab. Until then, Show(), Hide(), Close() and DockCaption only update local state or do
 * nothing.
 */
namespace Elredex.GIS.Desktop.Framework
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;

    /// <summary>
    /// 停靠窗体
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class DockControl : UserControl
    {
        /// <summary>
        /// Held as object and cast to a DevExpress DockPanel at each use; it is set by
        /// Show(dockManager) or from outside through the DockPanel property.
        /// </summary>
        private object m_DockPanel = null;
        private Point m_FloatPoint;
        /// <summary>
        /// Defaults to Float, and in that case Show also applies FloatPoint.
        /// </summary>
        private ShowHintStyle m_ShowHint = ShowHintStyle.Float;

        private string m_DockCaption = "";

        /// <summary>
        /// 获取或设置停靠时要显示在标题栏上的文本
        /// </summary>
        [System.ComponentModel.Description("获取或设置停靠时显示的标题")]
        public string DockCaption
        {
            get { return m_DockCaption; }
            set
            {
                m_DockCaption = value;
                // Before the panel exists the caption is only stored; Show copies it onto the new
                // panel.
                if (m_DockPanel != null)
                    (m_DockPanel as DevExpress.XtraBars.Docking.DockPanel).Text = value;
            }
        }

        /// <summary>
        /// 获取停靠窗口的句柄
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object DockPanel
        {
            get
            {
                return m_DockPanel;
            }
            set
            {
                m_DockPanel = value;
            }
        }
        /// <summary>
        /// 获取或设置第一次打开时停靠窗口的位置和方向
        /// </summary>
        [System.ComponentModel.Description("获取或设置第一次显示时的停靠状态")]
        public ShowHintStyle ShowHint
        {
            get
            {
                return m_ShowHint;
            }
            set
            {
                m_ShowHint = value;
            }
        }

        /// <summary>
        /// 停靠窗体支持的命令
        /// </summary>
        public void Hide()
        {
            if (m_DockPanel != null)
            {
                (m_DockPanel as DevExpress.XtraBars.Docking.DockPanel).Hide();
            }
        }
        /// <summary>
        /// 获取或设置浮动的位置
        /// </summary>
        [System.ComponentModel.Description("获取或设置浮动的位置")]
        public Point FloatPoint
        {
            get { return m_FloatPoint; }
            set
            {
                m_FloatPoint = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DockControl()
        {
            InitializeComponent();
            // Default floating screen position, used only when ShowHint is Float.
            m_FloatPoint = new Point(400, 300);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            if (m_DockPanel != null)
            {
                (m_DockPanel as DevExpress.XtraBars.Docking.DockPanel).Close();
            }
        }
        /// <summary>
        /// 在指定区域内进行显示
        /// </summary>
        /// <param name="dockManager"></param>
        public void Show(object dockManager)
        {
            if (dockManager != null && dockManager is DevExpress.XtraBars.Docking.DockManager)
            {
                //查找是否已经显示过此窗口当前区域,没有显示过则为空
                DevExpress.XtraBars.Docking.DockPanel tabPanel = null;
                // The search runs before AddPanel, so the panel about to be created cannot match
                // itself; the first existing panel docked on the same side wins.
                foreach (DevExpress.XtraBars.Docking.DockPanel dockPanel in (dockManager as DevExpress.XtraBars.Docking.DockManager).Panels)
                {
                    // The int casts assume ShowHintStyle values line up with DevExpress
                    // DockingStyle values; AddPanel below relies on the same match.
                    if ((int)dockPanel.Dock == (int)this.ShowHint)
                    {
                        tabPanel = dockPanel;
                        break;
                    }
                }
                //获取缺省panel
                DevExpress.XtraBars.Docking.DockPanel panel = (dockManager as DevExpress.XtraBars.Docking.DockManager).AddPanel((DevExpress.XtraBars.Docking.DockingStyle)this.ShowHint);
                panel.Text = this.DockCaption;

                // The control's current size becomes both the docked and the floating size of the
                // panel.
                panel.FloatSize = this.Size;
                panel.Size = this.Size;
                if (ShowHintStyle.Float == this.ShowHint)
                {
                    panel.FloatLocation = this.FloatPoint;
                }
                // Fill makes the control follow the panel's size once it is added.
                this.Dock = DockStyle.Fill;

                panel.Controls.Add(this);
                // Stored before tabbing so later Hide, Close and caption changes reach this panel.
                m_DockPanel = panel;

                // With no match the new panel stays alone on its side; with one it joins that
                // panel's tab group.
                if (tabPanel != null) panel.DockAsTab(tabPanel);
            }
        }
        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            // Re-shows the panel created by an earlier Show(dockManager); with none it does
            // nothing.
            if (m_DockPanel != null)
            {
                (m_DockPanel as DevExpress.XtraBars.Docking.DockPanel).Show();
            }
        }

        #region 视图处理--Private

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        ///使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
