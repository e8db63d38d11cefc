/*
 * Command that opens a frmSPGJGFUPDATE window owned by Global.SysMainFrm. The stored frm reference
 * keeps no more than one such window open at a time.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    public partial class SPGJGFUPDATECommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
        public SPGJGFUPDATECommand()
        {
            m_MapControl = null;
        }
        private frmSPGJGFUPDATE frm;
        public override void OnCreate(object hook)
        {
            m_name = "SPGJGFUPDATECommand";
            m_MapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "修改水平净距国家规范");
            // A new form is made only when none exists yet or the last one was closed and
            // disposed. While one is open, a click just posts the message and leaves the window as
            // it is.
            if (this.frm == null || (this.frm != null && this.frm.IsDisposed))
            {
                frm = new frmSPGJGFUPDATE();
                frm.Owner = Global.SysMainFrm;
                frm.Show();
            }

        }
    }
}
