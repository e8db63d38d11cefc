/*
 * Opens log management through Manger.LogManager; the map control kept from the hook is not passed
 * on.
 */
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace AlsaRel
{
    /// <summary>
    /// 日志管理: Manger.LogManager (the operation log).
    /// </summary>
    public class LogManagerCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public LogManagerCommand()
        {
            m_caption = "日志管理";
            m_category = "AlsaRel";
            m_message = "日志管理";
            m_name = "日志管理";
            m_toolTip = "日志管理";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// Runs without any map or user check, because this class adds no Enabled condition.
        /// </summary>
        public override void OnClick()
        {
            Manger.LogManager();
        }
    }
}
