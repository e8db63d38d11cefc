/*
 * Opens command-right management through Manger.RightManage, passing on the map control the hook
 * supplied; the command is enabled only when that hook was an IMapControlDefault.
 */
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace AlsaRel
{
    /// <summary>
    /// 权限管理: Manger.RightManage (the command rights enabled).
    /// </summary>
    public class RightManageCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public RightManageCommand()
        {
            m_caption = "权限管理";
            m_category = "AlsaRel";
            m_message = "权限管理";
            m_name = "权限管理";
            m_toolTip = "权限管理";
        }

        public override void OnCreate(object hook)
        {
            // A hook of any other type gives null here, and Enabled then disables the command.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public override void OnClick()
        {
            Manger.RightManage(m_pMapControl);
        }
    }
}
