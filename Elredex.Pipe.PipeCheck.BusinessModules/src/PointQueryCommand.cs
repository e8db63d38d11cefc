using ESRI.ArcGIS.ADF.BaseClasses;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 管点查询: opens frmPointQuery, which finds points of the browsed point table by 物探点号 and selects them on
    /// the map.
    /// </summary>
    public sealed class PointQueryCommand : BaseCommand
    {
        public PointQueryCommand()
        {
            m_category = "数据查询";
            m_caption = "管点查询";
            m_toolTip = "管点查询";
            m_name = GetType().Name;
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            frmPointQuery form = new frmPointQuery();
            form.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            form.Show();
        }

        public override bool Enabled
        {
            get { return SystemHandler.Instance.PipeDB != null; }
        }
    }
}
