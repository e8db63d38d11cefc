/*
 * Command whose click posts a status message and opens a new modeless frmSPGJGF window. No
 * reference to the form is kept, so every click creates another window. OnCreate stores the hook
 * as the map control.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;


namespace ZenroZo.PipeTools
{
    public partial class SPGJGFCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
        public SPGJGFCommand()
        {
            m_MapControl = null;
        }

        public override void OnCreate(object hook)
        {
            m_name = "SPGJGFCommand";
            m_MapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "显示水平净距国家规范");
            frmSPGJGF frm = new frmSPGJGF();
            frm.Show();

        }
    }
}
