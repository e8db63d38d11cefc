/*
 * Shows, per layer, the features whose refresh failed, taken from a dictionary keyed by layer code
 * whose values are "id/message" strings. On load it fills the layer list with display names and
 * selects the first layer, which fills the detail list through the selection handler.
 * Double-clicking a row flashes that feature on the map. For line layers it fetches the feature by
 * its numeric id and selects it; for other layers it queries the point's coordinates by its point
 * number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.Utility;
using System.Data.OleDb;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using DevExpress.XtraEditors.Repository;
using ComStructEnumLib;
using Elredex.GIS.Desktop.Utility;
using System.Data.SqlClient;
namespace PelvaLix
{
    public partial class frmPipeAttInfo : XtraForm
    {
        /// <summary>
        /// Maps a layer code to its failure entries; each entry must contain a '/' separating the
        /// identifier from the message, or filling the rows fails.
        /// </summary>
        private Dictionary<string, List<string>> m_LayerInfo;

        public frmPipeAttInfo(Dictionary<string, List<string>> LayerInfo)
        {
            InitializeComponent();
            m_LayerInfo = LayerInfo;
        }

        private void button_Quit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmPipeAttInfo_Load(object sender, EventArgs e)
        {
            comboItem item;
            
            foreach (KeyValuePair<string, List<string>> pair in m_LayerInfo)
            {
                item = new comboItem();
                item.msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(pair.Key);
                item.tagStr = pair.Key;
                listBox_Layer.Items.Add(item);
            }
            
            // Setting SelectedIndex raises SelectedIndexChanged, so the first layer's rows appear
            // without a separate fill call.
            if (listBox_Layer.Items.Count > 0)
                listBox_Layer.SelectedIndex = 0;
        }

        private void listBox_Layer_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstvValveList.Items.Clear();
            ListViewItem lvi;
            int ind = 1;
            string[] infos;
            comboItem item = listBox_Layer.SelectedItem as comboItem;
            foreach (string info in m_LayerInfo[item.tagStr])
            {
                // For "1024/failed", infos[0] "1024" goes to the identifier column and infos[1]
                // "failed" to the message column; any text after a second '/' is dropped.
                infos = info.Split("/".ToCharArray());
                lvi = lstvValveList.Items.Add(ind.ToString());
                lvi.SubItems.Add(infos[0]);
                lvi.SubItems.Add(infos[1]);
                ind++;
            }
        }

        private void lstvValveList_DoubleClick(object sender, EventArgs e)
        {
            if (lstvValveList.SelectedItems.Count > 0)
            {
                comboItem item=listBox_Layer.SelectedItem as comboItem;
                string layerbm=item.tagStr;
                // A layer whose code contains the line-layer tag is handled as lines, so its
                // identifier column must parse as an integer feature id.
                if (layerbm.Contains(ComClass.LineLayerLag))
                {
                    IFeatureLayer featureLayer = Global.GetSDELayer(layerbm);
                    IFeature curFeature = featureLayer.FeatureClass.GetFeature(Convert.ToInt32(lstvValveList.SelectedItems[0].SubItems[1].Text));
                    IPolyline polyLine = curFeature.Shape as IPolyline;
                    (featureLayer as IFeatureSelection).Clear();
                    (featureLayer as IFeatureSelection).Add(curFeature);
                    Global.FlashLine(polyLine, 3);
                }
                else
                {
                    IPoint point = new PointClass();
                    string value = lstvValveList.SelectedItems[0].SubItems[1].Text;
                    string pointbzfield = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", layerbm);
                    string pointXfield = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("X坐标", layerbm);
                    string pointYfield = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("Y坐标", layerbm);
                    
                    // The point number is quoted with any embedded single quotes doubled, and
                    // Global.CurVersionWhereClause is ANDed in before the point-number match.
                    string attribute = "select " + pointYfield + "," + pointXfield +
                         "  from " + ComClass.SdeSeverPre + layerbm + " where " 
                        + Global.CurVersionWhereClause + " and " + pointbzfield + "='" + value.Replace("'", "''") + "'";

                    DataTable dt = DbUtil.GetInstance.GetDBTable(attribute);
                    // Only row 0 is read, so the query must return at least one match. Its first
                    // column, the field mapped from the Y name, becomes point.X, and the second
                    // becomes point.Y.
                    point.X = Convert.ToDouble(dt.Rows[0][0]);
                    point.Y = Convert.ToDouble(dt.Rows[0][1]);

                    Global.FlashPoint(point, 25, true);
                }
            }
        }
    }
}
