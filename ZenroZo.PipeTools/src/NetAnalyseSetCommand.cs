/*
 * Opens the analysis settings dialog modally over the main frame and logs the action. The dialog
 * result is not checked because that dialog writes its settings to the database itself.
 */
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF.BaseClasses;

namespace ZenroZo.PipeTools
{
    public partial class NetAnalyseSetCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public NetAnalyseSetCommand()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "网络分析设置：设置网络分析参数");
            frmNetAnalyseSet dlg = new frmNetAnalyseSet();
            dlg.Owner = Global.SysMainFrm;
            // Any saving happens inside the dialog before it closes.
            dlg.ShowDialog();
        }

    }
}
