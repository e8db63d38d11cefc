using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 保存工程: RalveDex.SaveProject (the map into Project\<name>.mxd of the current project; with none, a new one is made first).
    /// </summary>
    public class SaveProjectClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public SaveProjectClass()
        {
            m_caption = "保存工程";
            m_category = "ZenroZo.RalveDex";
            m_message = "保存工程";
            m_name = "保存工程";
            m_toolTip = "保存工程";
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
            RalveDex pMapLoad = new RalveDex();
            pMapLoad.MapControlObj = m_pMapControl;
            pMapLoad.SaveProject();
        }
    }
}
