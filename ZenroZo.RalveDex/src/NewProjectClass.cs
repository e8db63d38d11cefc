/*
 * Adds a map toolbar command that keeps the hosting map control from OnCreate and is enabled only
 * when one was found. Each click hands the control to a fresh RalveDex and runs NewProject.
 */
using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 新建工程: RalveDex.NewProject (ProjectForm: name, date, memo → Project\<name>.prj).
    /// </summary>
    public class NewProjectClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public NewProjectClass()
        {
            m_caption = "新建工程";
            m_category = "ZenroZo.RalveDex";
            m_message = "新建工程";
            m_name = "新建工程";
            m_toolTip = "新建工程";
        }

        public override void OnCreate(object hook)
        {
            // as gives null for a host that is not a map control, which keeps the command
            // disabled.
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public override void OnClick()
        {
            RalveDex pMapLoad = new RalveDex();
            pMapLoad.MapControlObj = m_pMapControl;
            pMapLoad.NewProject();
        }
    }
}
