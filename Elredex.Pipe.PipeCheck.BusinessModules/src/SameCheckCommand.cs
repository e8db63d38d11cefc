using ESRI.ArcGIS.ADF.BaseClasses;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 同步查询: opens frmSameCheck, which finds a point number in the point tables of every catalog, lists its lines
    /// and locates them on the map.
    /// </summary>
    public sealed class SameCheckCommand : BaseCommand
    {
        public SameCheckCommand()
        {
            m_category = "数据查询";
            m_caption = "同步查询";
            m_toolTip = "同步查询";
            m_name = GetType().Name;
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            frmSameCheck form = new frmSameCheck();
            form.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            form.Show();
        }

        public override bool Enabled
        {
            get { return SystemHandler.Instance.PipeDB != null; }
        }
    }
}
