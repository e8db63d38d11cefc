using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.BusinessModules
{
    /// <summary>
    /// 规划设计: opens frmPlanDesign beside the map, whose buttons run the plan tools of Elredex.Pipe.Business.Plugin
    /// (found on the ribbon by their names) on the map's planned (GH_) layers.
    /// </summary>
    public class PlanDesignCommand : BaseCommand
    {
        public PlanDesignCommand()
        {
            m_caption = "规划设计";
            m_toolTip = "规划设计";
            m_name = "PlanDesignCommand";
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            Elredex.Pipe.BaseBusiness.PlanProjectSetHandler.LoadPlanProjects();
            frmPlanDesign frm = new frmPlanDesign();
            frm.Owner = Global.SysMainFrm;
            frm.Show();
        }
    }
}
