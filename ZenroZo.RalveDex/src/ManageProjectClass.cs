/*
 * Adds a map toolbar command that keeps the hosting map control from OnCreate and is enabled only
 * when that control was found. Each click hands the control to a fresh RalveDex and runs
 * ManageProject.
 */
using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 工程管理: RalveDex.ManageProject (ManageProjectForm: open, rename, delete the projects of the Project folder).
    /// </summary>
    public class ManageProjectClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public ManageProjectClass()
        {
            m_caption = "工程管理";
            m_category = "ZenroZo.RalveDex";
            m_message = "工程管理";
            m_name = "工程管理";
            m_toolTip = "工程管理";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public override void OnClick()
        {
            // A new RalveDex is built on every click, so this command keeps no RalveDex between
            // clicks.
            RalveDex pMapLoad = new RalveDex();
            pMapLoad.MapControlObj = m_pMapControl;
            pMapLoad.ManageProject();
        }
    }
}
