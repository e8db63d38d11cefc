// The part of frmXFS that holds the program's map control and its mouse events, the hydrants and fire
// stations found, the layers the searches read (the fire-station layer and the road layer on the map, the water point
// layer and its hydrant code) and the clean-up when the form closes (Dispose2).
using System;
using System.Collections.Generic;
using System.Data;
using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class frmXFS
    {
        /// <summary>
        /// Prepares the hydrant-analysis form when it loads. OnLoad subscribes to the shared map's
        /// mouse-down event, finds the road and fire-station layers on the map, opens the water
        /// network's point class and looks up the hydrant feature code. These lookups fail quietly:
        /// a layer not found is simply not assigned. Without a water line layer, OnLoad stops
        /// before opening any class; without the comparison table, it stops before setting
        /// m_PointCode. Dispose2 removes the subscription, clears the drawn shape and the
        /// FixedSpaceXFS graphics, and repaints the graphics phase.
        /// </summary>
        private AxMapControl m_AxMapControl;
        private List<IFeature> m_ListPoint = new List<IFeature>();      //消防栓
        private List<IFeature> m_ListXFZPoint = new List<IFeature>();   //消防站

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_AxMapControl = Global.axMapControl;
            m_MapEvents = m_AxMapControl.Object as IMapControlEvents2_Event;
            m_MapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);

            // 道路图层（系统设置 RoadLayerName）和消防站图层：地图上加载的图层
            string roadLayerName = OperateSysValueSetClass.get_SysValueSet("RoadLayerName").ToUpper();
            // The layers are filtered by the UID in pUID. The true argument makes get_Layers also
            // descend into group layers.
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_AxMapControl.Map.get_Layers(pUID, true);
            pEnumLayer.Reset();
            for (IFeatureLayer pLayer = pEnumLayer.Next() as IFeatureLayer; pLayer != null; pLayer = pEnumLayer.Next() as IFeatureLayer)
            {
                // The browse name is upper-cased like the setting. string.Replace is
                // case-sensitive, so the server prefix is stripped only if it is also upper case.
                string name = ((IDataset)pLayer).BrowseName.ToUpper();
                if (ComClass.SdeSeverPre != "")
                    name = name.Replace(ComClass.SdeSeverPre, "");
                // A layer matching the road name is never taken as the fire station. The fire
                // station is matched by display Name exactly. The loop never breaks, so the last
                // match of each kind wins.
                if (name == roadLayerName)
                    m_RoadLayer = pLayer;
                else if (pLayer.Name == "消防站")
                    m_XHZLayer = pLayer;
            }

            // 消防栓所在的构筑物图层：给水网络的点图层；消防栓的要素编码取自对照表
            foreach (string lineLayer in Chi2EngConversion.GetInstance.GetFilterCheckLayerName("ISNETPIPE"))
            {
                // Only the first line layer whose parent code is JS is used. Its point layer name
                // swaps LineLayerLag for PointLayerLag.
                if (Chi2EngConversion.GetInstance.GetPipeParentCode(lineLayer) == "JS")
                {
                    m_layerFullName = lineLayer.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag);
                    break;
                }
            }
            if (m_layerFullName == null)
                return;
            m_JSPointClass = Global.SdeFeatureWorkspace.OpenFeatureClass(m_layerFullName);
            string databaseID = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(m_layerFullName);
            // Reads the whole comparison table. A null result ends OnLoad with m_JSPointClass
            // opened but m_PointCode unset.
            DataTable comparison = DbUtil.GetInstance.GetDBTable("select * from comparison");
            if (comparison == null)
                return;
            foreach (DataRow row in comparison.Rows)
            {
                // A row matches when its name is 消防栓 and its databaseid equals the layer's
                // database id. An empty id accepts any database. The first matching row supplies
                // shpcode.
                if (row["name"].ToString() == "消防栓" && (databaseID == "" || row["databaseid"].ToString() == databaseID))
                {
                    m_PointCode = row["shpcode"].ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// 关闭窗口：停止响应地图事件，清除分析的标注和范围
        /// </summary>
        private void Dispose2()
        {
            // m_MapEvents is nulled after unsubscribing, so a second call skips the unsubscribe.
            // The clearing and repaint run every time.
            if (m_MapEvents != null)
            {
                m_MapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
                m_MapEvents = null;
            }
            m_ShapeType = ShapeType.Null;
            m_Geometry = null;
            // Removes the elements tagged FixedSpaceXFS. Redrawing only the graphics phase over
            // the current extent then makes them disappear without a full refresh.
            Global.CleanElement("FixedSpaceXFS");
            m_AxMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, m_AxMapControl.Extent);
        }
    }
}
