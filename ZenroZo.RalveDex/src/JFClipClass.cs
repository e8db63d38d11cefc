/*
 * Adds a map toolbar command. OnCreate keeps the hosting map control, the command stays disabled
 * until one was found, and each click hands that control to a new RalveDex and runs its JFtool.
 */
using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 街坊调图: RalveDex.JFtool (FrmJFlist: the blocks of 街坊区域 picked clip the map).
    /// </summary>
    public class JFClipClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public JFClipClass()
        {
            m_caption = "街坊调图";
            m_category = "ZenroZo.RalveDex";
            m_message = "街坊调图";
            m_name = "街坊调图";
            m_toolTip = "街坊调图";
        }

        public override void OnCreate(object hook)
        {
            // A host that is not a map control gives null here.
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
            pMapLoad.JFtool();
        }
    }
}
