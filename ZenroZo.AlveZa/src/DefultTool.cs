/*
 * Clears the hooked map control's current tool on click, returning the map to its default pointer.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 默认工具：单击时取消地图当前工具，地图回到默认的指针状态
    /// </summary>
    public class DefultTool : BaseCommand
    {
        private IMapControlDefault m_pMapControl;

        public DefultTool()
        {
            base.m_name = "DefultTool";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            // The hook is null when it was not a map control, and then the click does nothing.
            if (m_pMapControl != null)
                m_pMapControl.CurrentTool = null;
        }
    }
}
