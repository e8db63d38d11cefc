/*
 * Hosts a PathAnalyseControl docked to fill a 260×560 sizable tool window. The control hooks the
 * map's mouse-down event itself when it loads and unhooks it when its handle is destroyed. Closing
 * this window therefore ends point picking on the map.
 */
using System.Windows.Forms;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 管网分析窗口：最短路径、连通性和爆管分析（PathAnalyseControl）
    /// </summary>
    public class frmPathAnalyse : DevExpress.XtraEditors.XtraForm
    {
        private PathAnalyseControl pathAnalyseControl1;

        public frmPathAnalyse()
        {
            this.pathAnalyseControl1 = new PathAnalyseControl();
            this.SuspendLayout();
            this.pathAnalyseControl1.Dock = DockStyle.Fill;
            this.pathAnalyseControl1.Name = "pathAnalyseControl1";
            this.ClientSize = new System.Drawing.Size(260, 560);
            this.Controls.Add(this.pathAnalyseControl1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmPathAnalyse";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "管网分析";
            this.ResumeLayout(false);
        }
    }
}
