// The half of PathAnalyseControl that holds the program's map control and its mouse events, the picked
// start and end points, the marker colours and the list of the initialised networks to analyse.
using System;
using ComStructEnumLib;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class PathAnalyseControl
    {
        /// <summary>
        /// Connects the path-analysis panel to the program's shared map control. OnLoad subscribes
        /// m_MapEvents_OnMouseDown to the map's mouse-down event, builds three marker colours and
        /// fills the network combo with one item per initialised network. OnHandleDestroyed removes
        /// that handler and calls Resore. m_StartPoint and m_EndPoint hold the picked start and end
        /// features.
        /// </summary>
        private AxMapControl m_AxMapControl;
        private IFeature m_StartPoint;
        private IFeature m_EndPoint;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_AxMapControl = Global.axMapControl;
            m_MapEvents = m_AxMapControl.Object as IMapControlEvents2_Event;
            m_MapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
            // The markers are red, blue and magenta. Each comes from Color as a fresh
            // RgbColorClass.
            m_RgbColor1 = Color(255, 0, 0);
            m_RgbColor2 = Color(0, 0, 255);
            m_RgbColor3 = Color(255, 0, 255);
            // 已初始化的网络：管线图层（tagStr）和它的点图层（memoStr）
            foreach (string lineLayer in AnalyseComClass.NetWorkManager.Keys)
            {
                comboItem item = new comboItem();
                // The item shows the Chinese layer name. tagStr keeps the NetWorkManager key, so a
                // selection maps back to its network.
                item.msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(lineLayer);
                item.tagStr = lineLayer;
                // string.Replace swaps every occurrence of LineLayerLag, not only a trailing one.
                item.memoStr = lineLayer.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag);
                comboBoxEdit_NetType.Properties.Items.Add(item);
            }
            // Preselects the first network. With no initialised networks the combo is left empty
            // and nothing is selected.
            if (comboBoxEdit_NetType.Properties.Items.Count > 0)
                comboBoxEdit_NetType.SelectedIndex = 0;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // m_MapEvents is set only by OnLoad and nulled here, so the unsubscribe and Resore run
            // at most once per subscribe.
            if (m_MapEvents != null)
            {
                // A new delegate removes the handler because delegate equality compares target and
                // method, which matches the one added in OnLoad.
                m_MapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
                m_MapEvents = null;
                Resore();
            }
            base.OnHandleDestroyed(e);
        }

        private static IRgbColor Color(int red, int green, int blue)
        {
            IRgbColor color = new RgbColorClass();
            color.Red = red;
            color.Green = green;
            color.Blue = blue;
            return color;
        }
    }
}
