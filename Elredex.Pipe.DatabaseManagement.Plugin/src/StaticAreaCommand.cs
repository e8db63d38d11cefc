using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 行政区划统计: opens StaticAreaFrm (the districts of layer BOUA, counted by
    /// SQLStatics.StaticArea), which nothing else opens, as QSXXStatic opens its statistics form.
    /// </summary>
    public partial class StaticAreaCommand : BaseCommand
    {
        public StaticAreaCommand()
        {
            m_caption = "行政区划统计";
            m_name = "StaticAreaCommand";
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public override void OnClick()
        {
            StaticAreaFrm frm = new StaticAreaFrm();
            frm.MapControlDefault = m_pMapControl;
            frm.Owner = Global.SysMainFrm;
            frm.Show();
        }
    }
}
