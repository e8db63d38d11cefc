using ESRI.ArcGIS.ADF.BaseClasses;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管线统计: opens frmStatis on the open survey database (its 统计 button counts the line lengths and the points
    /// of each catalog).
    /// </summary>
    public sealed class PipeStatisCommand : BaseCommand
    {
        public PipeStatisCommand()
        {
            m_category = "数据统计";
            m_caption = "管线统计";
            m_toolTip = "管线统计";
            m_name = GetType().Name;
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            frmStatis form = new frmStatis("", "");
            form.Init(SystemHandler.Instance.PipeColl, SystemHandler.Instance.PipeDB.Connection);
            form.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            form.Show();
        }

        public override bool Enabled
        {
            get { return SystemHandler.Instance.PipeColl != null && SystemHandler.Instance.PipeDB != null; }
        }
    }
}
