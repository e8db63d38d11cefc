using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;

namespace PelvaLix
{
    /// <summary>
    /// 重复点检查: opens frmEdgeCheck1, which finds the pipe points lying closer together than a given distance within
    /// a traced polygon or a project area.
    /// </summary>
    public class SamePointCheckCommand : BaseCommand
    {
        private IMapControlDefault m_MapControl = null;

        public SamePointCheckCommand()
        {
            m_caption = "重复点检查";
            m_toolTip = "重复点检查";
            m_name = "SamePointCheckCommand";
        }

        public override void OnCreate(object hook)
        {
            m_MapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "重复点检查");
            frmEdgeCheck1 frm = new frmEdgeCheck1(m_MapControl);
            frm.Owner = Global.SysMainFrm;
            frm.Show();
        }
    }
}
