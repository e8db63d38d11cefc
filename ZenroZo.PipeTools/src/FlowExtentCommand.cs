/*
 * Runs flow analysis over the area now on screen. OnCreate keeps the hook as the map control, and
 * each click posts a status message and hands that control and its active view's current extent to
 * a new DoFlowOld through GetFlowData.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.PipeTools
{
    public partial class FlowExtentCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public FlowExtentCommand()
        {
            m_pMapControl = null;
        }
        public override void OnCreate(object hook)
        {
            m_name = "FlowExtentCommand";
            m_pMapControl = hook as IMapControlDefault;
        }
        
        public override void OnClick()
        {
            Global.OutputMessage(this, "流向分析：对当前地图范围排水类管线进行流向分析");
            DoFlowOld DFlow = new DoFlowOld();
            DFlow.GetFlowData(m_pMapControl, m_pMapControl.ActiveView.Extent);
        }
    }
}
