/*
 * Hosts a LifeAnaLyseControl that fills a sizable tool window and passes it the map control given
 * to the constructor. Layout is suspended while the child is docked and added, then resumed.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 管线寿命分析窗口（LifeAnaLyseControl），LifeAnalyse 命令以程序的地图打开它
    /// </summary>
    public class frmLifeAnalyse : DevExpress.XtraEditors.XtraForm
    {
        private LifeAnaLyseControl lifeAnaLyseControl1;

        public frmLifeAnalyse(IMapControlDefault mapControl)
        {
            this.lifeAnaLyseControl1 = new LifeAnaLyseControl();
            this.SuspendLayout();
            this.lifeAnaLyseControl1.Dock = DockStyle.Fill;
            this.lifeAnaLyseControl1.Name = "lifeAnaLyseControl1";
            this.ClientSize = new System.Drawing.Size(482, 358);
            this.Controls.Add(this.lifeAnaLyseControl1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmLifeAnalyse";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "管线寿命分析";
            this.ResumeLayout(false);
            // Init is the last step of construction, so the control has been added to the form
            // before it receives the map.
            this.lifeAnaLyseControl1.Init(mapControl);
        }
    }
}
