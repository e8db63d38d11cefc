// The half of NetWorkTool that holds the program's map control and its mouse events, the network
// analysis it drives and the list of the pipe datasets that hold a geometric network.
using System;
using System.Data;
using ComStructEnumLib;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class NetWorkTool
    {
        private AxMapControl m_AxMapControl;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The shared map control must already be set up when the form loads. The mouse-down
            // handler is hooked here and unhooked in OnHandleDestroyed.
            m_AxMapControl = Global.axMapControl;
            // Keeping the event interface in a field lets OnHandleDestroyed remove the handler
            // from the same source.
            m_MapEvents = m_AxMapControl.Object as IMapControlEvents2_Event;
            m_MapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
            m_NetWorkAnalyse = new NetWorkAnalyse();
            // The analysis works on the map the control holds at load time.
            m_NetWorkAnalyse.SetOrGetMap = m_AxMapControl.Map;

            // 类别：SDE 库中带几何网络的数据集；keyStr 是图层表的 DATASETID（DataSetList 的 ID，无则数据集名），msgStr 是数据集的中文名
            DataTable dataSets = DbUtil.GetInstance.GetDBTable("select * from DataSetList");
            IEnumDataset pEnumDataset = (Global.SdeFeatureWorkspace as IWorkspace).get_Datasets(esriDatasetType.esriDTFeatureDataset);
            pEnumDataset.Reset();
            for (IDataset pDataset = pEnumDataset.Next(); pDataset != null; pDataset = pEnumDataset.Next())
            {
                INetworkCollection pNetworks = pDataset as INetworkCollection;
                // Feature datasets without any geometric network are not offered.
                if (pNetworks == null || pNetworks.GeometricNetworkCount == 0)
                    continue;
                ComStructEnumLib.comboItem item = new ComStructEnumLib.comboItem();
                item.memoStr = pDataset.Name;
                // keyStr starts as the upper-cased dataset name without the SDE prefix. That is
                // what DATASETFULLNAME is compared with below, ignoring case.
                item.keyStr = pDataset.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                item.msgStr = item.keyStr;
                if (dataSets != null && dataSets.Columns.Contains("DATASETFULLNAME") && dataSets.Columns.Contains("DATASETCHNNAME"))
                {
                    foreach (DataRow row in dataSets.Rows)
                    {
                        // The loop does not stop at a match, so when several rows match, the last
                        // one's names win. Without an ID column the key stays the dataset name.
                        if (string.Equals(row["DATASETFULLNAME"].ToString(), item.keyStr, StringComparison.OrdinalIgnoreCase))
                        {
                            item.msgStr = row["DATASETCHNNAME"].ToString();
                            if (dataSets.Columns.Contains("ID"))
                                item.keyStr = row["ID"].ToString();
                        }
                    }
                }
                // The same item object goes into both combo boxes.
                comboBoxEdit1.Properties.Items.Add(item);
                comboBoxEdit2.Properties.Items.Add(item);
            }
            if (comboBoxEdit1.Properties.Items.Count > 0)
                comboBoxEdit1.SelectedIndex = 0;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_MapEvents != null)
            {
                // A new delegate for the same method removes the earlier one, since delegates
                // compare by target and method. Setting the field to null keeps a later call from
                // removing it twice.
                m_MapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
                m_MapEvents = null;
            }
            base.OnHandleDestroyed(e);
        }
    }
}
