/*
 * Hosts a NetWorkTool docked to fill a 200×340 sizable tool window. StartPosition is Manual, so
 * the window opens at whatever Location is set rather than centred.
 */
using System.Windows.Forms;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 网络分析窗口：给水、燃气几何网络的路径、连通与非连通分析（NetWorkTool）
    /// </summary>
    public class frmNetWork : DevExpress.XtraEditors.XtraForm
    {
        private NetWorkTool netWorkTool1;

        public frmNetWork()
        {
            this.netWorkTool1 = new NetWorkTool();
            this.SuspendLayout();
            this.netWorkTool1.Dock = DockStyle.Fill;
            this.netWorkTool1.Name = "netWorkTool1";
            this.ClientSize = new System.Drawing.Size(200, 340);
            this.Controls.Add(this.netWorkTool1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmNetWork";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "网络分析";
            this.ResumeLayout(false);
        }
    }
}
