/*
 * Adds a password-change command to the map toolbar; it is enabled only while Global.CurUser is
 * set, and a click hands the work to Manger.ChangeUserPWD.
 */
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace AlsaRel
{
    /// <summary>
    /// 修改密码: Manger.ChangeUserPWD, for the user logged in.
    /// </summary>
    public class ChangeUserPWDCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public ChangeUserPWDCommand()
        {
            m_caption = "修改密码";
            m_category = "AlsaRel";
            m_message = "修改密码";
            m_name = "修改密码";
            m_toolTip = "修改密码";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            // Depends only on Global.CurUser and not on the hook, so a null m_pMapControl does not
            // disable the command.
            get { return Global.CurUser != null; }
        }

        public override void OnClick()
        {
            Manger.ChangeUserPWD();
        }
    }
}
