/*
 * Opens the region-right definition through Manger.DeFineRoleRight, passing on the map control
 * taken from the hook so that a picked region can be drawn on that map.
 */
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace AlsaRel
{
    /// <summary>
    /// 范围权限定义: Manger.DeFineRoleRight (the region rights, drawn on the map).
    /// </summary>
    public class DefineRegionRightCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public DefineRegionRightCommand()
        {
            m_caption = "范围权限定义";
            m_category = "AlsaRel";
            m_message = "范围权限定义";
            m_name = "范围权限定义";
            m_toolTip = "范围权限定义";
        }

        public override void OnCreate(object hook)
        {
            // The cast gives null when the hook is not an IMapControlDefault, which leaves Enabled
            // false.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public override void OnClick()
        {
            Manger.DeFineRoleRight(m_pMapControl);
        }
    }
}
