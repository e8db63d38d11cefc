/*
 * Provides a command that opens the assist-design window for planned pipelines and keeps only one
 * copy of it open. OnCreate stores the hook as the map control. OnClick logs a message, then
 * either brings the existing window forward or creates a new modeless one owned by the main frame.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    public class AssistDesignCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public AssistDesignCommand()
        {					
            m_pMapControl = null;;
        }

        #region Overridden Class Methods
        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            m_name = "分析碰撞分析2";
            m_pMapControl = (IMapControlDefault) hook;
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "辅助设计： 规划管线辅助设计工具");

            // Only forms owned by the main frame are scanned, so a window opened here is found
            // again on the next click and no second copy is created.
            foreach (Form frm in Global.SysMainFrm.OwnedForms)
            {
                if (frm is frmAssistDesign)
                {
                    (frm as frmAssistDesign).Activate();
                    (frm as frmAssistDesign).BringToFront ();
                    return;
                }
            }
            
            frmAssistDesign frmAss = new frmAssistDesign();
            // Setting Owner is what puts the new form into SysMainFrm.OwnedForms, which the loop
            // above depends on; it also keeps the form above its owner.
            frmAss.Owner = Global.SysMainFrm;
            frmAss.ShowInTaskbar = false;
            frmAss.TopLevel = true;         
            frmAss.Show();

        }
        #endregion
    }
}
