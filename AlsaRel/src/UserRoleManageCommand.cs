/*
 * Opens role and user management through Manger.UserRoLeManage while a user is logged in; the
 * click does not use the map control kept from the hook.
 */
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace AlsaRel
{
    /// <summary>
    /// 用户角色管理: Manger.UserRoLeManage (the roles and their users; a user's rights through FormRightList).
    /// </summary>
    public class UserRoleManageCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public UserRoleManageCommand()
        {
            m_caption = "用户角色管理";
            m_category = "AlsaRel";
            m_message = "用户角色管理";
            m_name = "用户角色管理";
            m_toolTip = "用户角色管理";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            // Enabled follows Global.CurUser, so the command stays disabled until someone logs in
            // and becomes disabled again once it is cleared.
            get { return Global.CurUser != null; }
        }

        public override void OnClick()
        {
            Manger.UserRoLeManage();
        }
    }
}
