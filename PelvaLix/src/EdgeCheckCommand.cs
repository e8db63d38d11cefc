/*
 * Map command that logs its action on each click and opens a new, non-modal edge-check window
 * owned by the main frame, bound to the map control taken from the hook.
 */
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;

namespace PelvaLix
{
    /// <summary>
    /// 接边检查
    /// </summary>
    public class EdgeCheckCommand : BaseCommand
    {
       	private IMapControlDefault m_MapControl = null;

        public override void OnCreate(object hook)
        {
            m_MapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            
            Global.OutputMessage(this, "接边检查");
            frmEdgeCheck frm = new frmEdgeCheck(m_MapControl);
            frm.Owner = Global.SysMainFrm;
            frm.Show();        
        }
    }
}
