/*
 * Runs a flow-direction analysis of the drainage pipes over the whole map. OnCreate keeps the hook
 * as the map control, and each click logs a message and passes that control and its active view's
 * full extent to a new DoFlowOld.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;


namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 流向分析命令工具类
    /// </summary>
    public partial class FlowFullExtentCommand : BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        public FlowFullExtentCommand()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            this.m_name = "FlowFullExtentCommand";
            m_pMapControl = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "流向分析： 对全图排水管线进行流向分析");
            DoFlowOld pDoFlow = new DoFlowOld();
            // OnCreate must have been given a map control hook first; otherwise m_pMapControl is
            // null here.
            pDoFlow.GetFlowData(m_pMapControl, m_pMapControl.ActiveView.FullExtent);
        }
    }
}
