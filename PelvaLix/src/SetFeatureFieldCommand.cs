/*
 * Command that opens the feature-point field form for the map control taken from the hook. It
 * reuses the stored form so that this command keeps at most one such window open.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;

namespace PelvaLix
{
    /// <summary>
    /// 特征点属性刷新
    /// </summary>
    public class SetFeatureFieldCommand : BaseCommand
    {
        private IMapControlDefault m_MapControl = null;
        private frmSetFeature frm;

        public SetFeatureFieldCommand()
        {
            // The ribbon names its item after the command (FindCommand looks it up by this name).
            m_caption = "特征点赋值";
            m_name = "SetFeatureFieldCommand";
        }

        public override void OnCreate(object hook)
        {
            m_MapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "特征点赋值");
            // A new form is created only when none exists or the previous one has been closed and
            // disposed; otherwise the click does nothing.
            if (frm == null || (frm != null && frm.IsDisposed))
            {
                frm = new frmSetFeature(m_MapControl);
                frm.Owner = Global.SysMainFrm;
                frm.Show();
            }
        }
    }
}
