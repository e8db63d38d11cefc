/*
 * A map command that, when clicked, logs a message through Global.OutputMessage and opens a new
 * modeless frmNetWork window owned by the main frame.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    public partial class NetWorkCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private IMapControlDefault m_pMapControl;
        public NetWorkCommand()
        {
            m_pMapControl = null;
        }

        #region
        public override void OnCreate(object hook)
        {
            // The as cast leaves the field null if the hook is not an IMapControlDefault.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "网络分析:可对给水和燃气网络进行分析");
            frmNetWork frmNetWorkForm = new frmNetWork();
            // Owning the form keeps it above the main frame and minimizes it with that frame.
            frmNetWorkForm.Owner = Global.SysMainFrm;
            frmNetWorkForm.Show();
        }
        #endregion 
    }
}
