/*
 * Finds point features that lie within a distance threshold of one another inside a polygon the
 * user draws on the map, and lets the user delete those that no pipe references.
 * button_Check_Click arms polygon mode, the map mouse-down handler tracks the polygon and calls
 * SearchSamePoint, and SearchSamePoint fills m_LayerInfo and calls InitControl. From there the
 * selections cascade: layer list, then group list, then detail rows. button_Edge_Click deletes
 * features by ObjectID, prunes m_LayerInfo and rebuilds the lists. All handlers share m_LayerInfo
 * as their single data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;

using ZenroZo;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using AlsaRel;
using ComStructEnumLib;

namespace PelvaLix
{
    public partial class frmEdgeCheck1 : XtraForm
    {
        /// <summary>
        /// Tells the map mouse-down handler whether a click should start polygon tracking or be
        /// ignored.
        /// </summary>
        enum MouseType
        {
            Null = 0,
            Polygon = 1,
        };

        /// <summary>
        /// Map control used to track the polygon, enumerate layers, select features and clear the
        /// selection.
        /// </summary>
        IMapControlDefault m_pMapControl;
        IMapControlEvents2_Event m_MapEvents;
        /// <summary>
        /// One-shot mode flag: set to Polygon by the check button and reset to Null after one
        /// polygon is tracked.
        /// </summary>
        MouseType m_MouseType;

        /// <summary>
        /// Layer key (upper-case, prefix-stripped name) maps to group name ("范围1", "范围2", …), which
        /// maps to record strings "pointNo/X/Y/是or否/ObjectID". Every reader splits records on "/",
        /// and index 4 is always the ObjectID.
        /// </summary>
        Dictionary<string, Dictionary<string, List<string>>> m_LayerInfo;

        /// <summary>
        /// Handles one left click while polygon mode is armed; a null polygon still disarms the
        /// mode.
        /// </summary>
        private void m_MapEvents_OnMouseDown(int button, int shift, int x, int y, double mapX, double mapY)
        {
            if (m_MouseType == MouseType.Null)
                return;
            // An active map tool would also consume the click, so tracking only starts when no
            // tool is set; button_Check_Click clears the tool for this reason.
            if (m_pMapControl.CurrentTool != null)
                return;
            if (button != 1)
                return;
            switch (m_MouseType)
            {
                case MouseType.Null:
                    break;
                case MouseType.Polygon:
                    {
                        // TrackPolygon returns only after the user finishes drawing, so the search
                        // runs on the completed shape.
                        m_Geometry = m_pMapControl.TrackPolygon();
                        if (m_Geometry != null)
                        {
                            // A fresh dictionary is created for each search, so results from an
                            // earlier polygon are discarded.
                            m_LayerInfo = new Dictionary<string, Dictionary<string, List<string>>>();
                            SearchSamePoint(m_Geometry);
                        }
                        m_MouseType = MouseType.Null;
                        break;
                    }
            }
        }

        private void button_Check_Click(object sender, EventArgs e)
        {
            Global.OutputMessage(this, "重复点检查：在数据视图上绘制多边形，检查多边形范围内的重复点");
            m_MouseType = MouseType.Polygon;
            // Clearing the tool lets the next left click pass the CurrentTool guard in the
            // mouse-down handler.
            m_pMapControl.CurrentTool = null;
        }

        /// <summary>
        /// Deletes records flagged 否 from the groups checked for the selected layer, then rebuilds
        /// the lists from the pruned m_LayerInfo.
        /// </summary>
        private void button_Edge_Click(object sender, EventArgs e)
        {
            Global.OutputMessage(this, "重复点检查：自动删除非关联管线的重复点");
            if (listBox_Layer.SelectedItem == null)
                return;
            if (DialogResult.Yes == XtraMessageBox.Show("是否自动删除【" + listBox_Layer.SelectedItem.ToString() + "】图层上的所选重复点（删除后无法恢复，请做好数据备份，慎重删除）！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                FormWait wait = new FormWait();
                wait.Owner = Global.SysMainFrm;
                wait.Show();
                Application.DoEvents();
                try
                {
                    comboItem ci = listBox_Layer.SelectedItem as comboItem;
                    IFeatureLayer pTempLayer = Global.GetSDELayer(ci.tagStr);
                    string XHValue = "";
                    int cnt = 0;
                    // Only groups ticked in checkedListBox_XH are processed; unticked groups keep
                    // all their records.
                    for (int i = 0; i <= checkedListBox_XH.CheckedItems.Count - 1; i++)
                    {
                        cnt = m_LayerInfo[ci.tagStr][checkedListBox_XH.CheckedItems[i].ToString()].Count;
                        // The loop runs backwards so RemoveAt(j) does not shift records that have
                        // not been visited yet.
                        for (int j = cnt - 1; j >= 0; j--)
                        {
                            XHValue = m_LayerInfo[ci.tagStr][checkedListBox_XH.CheckedItems[i].ToString()][j];
                            // The Count > 1 test is rechecked after each removal, so a group never
                            // loses its last record. Example: three records that are all 否. j=2 is
                            // deleted, j=1 is deleted, and at j=0 the count is 1, so that record
                            // stays.
                            if (XHValue.Contains("否") && m_LayerInfo[ci.tagStr][checkedListBox_XH.CheckedItems[i].ToString()].Count > 1)
                            {
                                string[] strTemp = XHValue.Split("/".ToCharArray());
                                IFeature pFeature = pTempLayer.FeatureClass.GetFeature(int.Parse(strTemp[4]));
                                pFeature.Delete();
                                m_LayerInfo[ci.tagStr][checkedListBox_XH.CheckedItems[i].ToString()].RemoveAt(j);
                            }
                        }
                        // A group with one record or fewer no longer holds a duplicate, so it is
                        // dropped from the dictionary.
                        if (m_LayerInfo[ci.tagStr][checkedListBox_XH.CheckedItems[i].ToString()].Count <= 1)
                        {
                            m_LayerInfo[ci.tagStr].Remove(checkedListBox_XH.CheckedItems[i].ToString());
                        }
                    }
                    // The layer's list position is kept when the layer still has groups; if it was
                    // removed, the selection falls back to the first layer.
                    if (m_LayerInfo[ci.tagStr].Count == 0)
                    {
                        m_LayerInfo.Remove(ci.tagStr);
                        cnt = 0;
                    }
                    else
                    {
                        cnt = listBox_Layer.SelectedIndex;
                    }
                    // InitControl selects index 0 first. The assignment that follows then moves
                    // the selection back to the previous layer, which refills the group list.
                    InitControl();
                    listBox_Layer.SelectedIndex = cnt;
                    XtraMessageBox.Show("成功删除", "提示");
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("提示：" + ex.Message);
                }
                // The log entry is written after the try/catch, so it is recorded whether or not
                // the deletion succeeded.
                Manger.AddLogInfo("进行重复点删除操作");

                Application.DoEvents();
                wait.Close();
            }
        }

        /// <summary>
        /// Refills the group list for the newly selected layer. Each group's initial check state
        /// follows the select-all box checkEdit1.
        /// </summary>
        private void listBox_Layer_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkedListBox_XH.Items.Clear();
            comboItem ci = listBox_Layer.SelectedItem as comboItem;
            if (ci != null)
            {
                foreach (var temp in m_LayerInfo[ci.tagStr])
                {
                    checkedListBox_XH.Items.Add(temp.Key, checkEdit1.Checked);
                }
            }
            if (checkedListBox_XH.Items.Count > 0)
            {
                // Selecting the first group triggers checkedListBox_XH_SelectedIndexChanged, which
                // fills the detail rows.
                checkedListBox_XH.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows one ListView row per record in the selected group, numbered from 1. The ObjectID
        /// goes into sub-item 5, which lstvValveList_DoubleClick reads back.
        /// </summary>
        private void checkedListBox_XH_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstvValveList.Items.Clear();
            if (checkedListBox_XH.SelectedItem == null)
                return;
            comboItem ci = listBox_Layer.SelectedItem as comboItem;
            int index = 1;
            foreach (var temp in m_LayerInfo[ci.tagStr][checkedListBox_XH.SelectedItem.ToString()])
            {
                string[] strTemp = temp.Split("/".ToCharArray());
                ListViewItem item1 = new ListViewItem(index.ToString());
                item1.SubItems.Add(strTemp[0]);
                item1.SubItems.Add(strTemp[3]);
                item1.SubItems.Add(strTemp[2]);
                item1.SubItems.Add(strTemp[1]);
                item1.SubItems.Add(strTemp[4]);
                index++;
                lstvValveList.Items.Add(item1);
            }
        }
        /// <summary>
        /// Looks up the double-clicked row's feature by the ObjectID in sub-item 5, makes it the
        /// only map selection and flashes its point.
        /// </summary>
        private void lstvValveList_DoubleClick(object sender, EventArgs e)
        {
            if (lstvValveList.SelectedItems.Count > 0)
            {
                comboItem ci = listBox_Layer.SelectedItem as comboItem;
                IFeatureLayer pTempLayer = Global.GetSDELayer(ci.tagStr);
                IFeature pFeature = pTempLayer.FeatureClass.GetFeature(int.Parse(lstvValveList.SelectedItems[0].SubItems[5].Text));
                IPoint pt = pFeature.Shape as IPoint;
                m_pMapControl.Map.ClearSelection();
                m_pMapControl.Map.SelectFeature(pTempLayer, pFeature);
                Global.FlashPoint(pt, 20, true);
            }
        }

        /// <summary>
        /// Copies the select-all box's state onto every group currently listed.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox_XH.Items.Count; i++)
                checkedListBox_XH.SetItemCheckState(i, checkEdit1.CheckState);
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        
        /// <summary>
        /// 获取重复点
        /// </summary>
        /// <param name="pGeometry"></param>
        private void SearchSamePoint(IGeometry pGeometry)
        {
            // The wait form is shown, and DoEvents lets it paint before the long search blocks the
            // UI thread. It is closed after the catch, so an exception does not leave it open.
            FormWait wait = new FormWait();
            wait.Owner = Global.SysMainFrm;
            wait.Show();
            Application.DoEvents();
            try
            {
                // Candidate point layers are rows of the layer table with type P and IsMeet TRUE
                // in the current pipe database. Only those also named by GetPipeCheckLayerName are
                // kept.
                DataRow[] AllPointLayerTab = Chi2EngConversion.GetInstance.LayerNameTab.Select("type='P' and IsMeet='TRUE'" + "and databaseid='"+Global.PipeDataBaseId+"'");
                List<string> PointLayerName = new List<string>(AllPointLayerTab.Length);
                List<string> PipeLayerName = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();
                foreach (DataRow drTemp in AllPointLayerTab)
                {
                    if (PipeLayerName.Contains(drTemp["LAYERFULLNAME"].ToString()))
                        PointLayerName.Add(drTemp["LAYERFULLNAME"].ToString());
                }
                // Selects every point feature in the drawn polygon. The version where clause
                // limits results to the current version's records.
                ISpatialFilter pFilter = new SpatialFilterClass()
                {
                    GeometryField = "SHAPE",
                    SearchOrder = esriSearchOrder.esriSearchOrderSpatial,
                    Geometry = pGeometry,
                    WhereClause = Global.CurVersionWhereClause,
                    SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects
                };

                // Reused for each seed point; its Geometry is replaced with that point's buffer
                // before every Select.
                ISpatialFilter pFilterTemp = new SpatialFilterClass()
                {
                    GeometryField = "SHAPE",
                    SearchOrder = esriSearchOrder.esriSearchOrderSpatial,
                    WhereClause = Global.CurVersionWhereClause,
                    SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects
                };
                // The threshold comes from textEdit1 (default 0.1). Text that does not parse
                // throws, and the catch below reports it.
                double di = double.Parse(textEdit1.Text);
                string wu = "";
                string wup = "";
                string Wdh = "";
                string WdhValue = "";
                string newQuery = "";
                string XValue = "";
                string YValue = "";

                string StartPoint, EndPoint;
                string PipeLayerName0;
                int PipeCount = 0;

                UID pUID = new UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                // The true argument makes the enumeration descend into group layers.
                IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUID, true);
                pEnumLayer.Reset();
                IFeatureLayer pLayer = pEnumLayer.Next() as IFeatureLayer;
                while (pLayer != null)
                {
                    Dictionary<string, List<string>> XHDic = new Dictionary<string, List<string>>();
                    IDataset pDataset = pLayer as IDataset;
                    // The name is upper-cased and the SDE prefix is removed so it can match
                    // LAYERFULLNAME entries and serve as the m_LayerInfo key.
                    string name = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre,"");
                    if (PointLayerName.Contains(name))
                    {
                        List<string> aList = new List<string>();
                        int XHIndex = 1;
                        Application.DoEvents();
                        Wdh= Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", name);
                        wu = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("X坐标", name);
                        wup = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("Y坐标", name);
                        // The matching pipe layer's name comes from swapping the point-layer tag
                        // for the line-layer tag. That layer supplies the start and end
                        // point-number fields used in the count query.
                        PipeLayerName0 = name.Replace(ComStructEnumLib.ComClass.PointLayerLag, ComStructEnumLib.ComClass.LineLayerLag);
                        StartPoint = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", PipeLayerName0);
                        EndPoint = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", PipeLayerName0);
                        IFeatureCursor pFeatureCursor = pLayer.FeatureClass.Search(pFilter, false);
                        IFeature pFeature = pFeatureCursor.NextFeature();
                        while (pFeature != null)
                        {
                            WdhValue = pFeature.get_Value(pFeature.Fields.FindField(Wdh)).ToString();
                            // A point number already placed in a group is not used as a seed
                            // again, so each cluster is reported once.
                            if (aList.Contains(WdhValue))
                            {
                                pFeature = pFeatureCursor.NextFeature(); continue;
                            }
                            Application.DoEvents();
                            ITopologicalOperator pT_Pnt = pFeature.Shape as ITopologicalOperator;
                            // Any feature within di of the seed point falls inside this simplified
                            // buffer polygon.
                            IGeometry pGeom = pT_Pnt.Buffer(di);
                            ((ITopologicalOperator)pGeom).Simplify();
                            pFilterTemp.Geometry = pGeom;
                            ISelectionSet pSelectedSet = pLayer.FeatureClass.Select(pFilterTemp, esriSelectionType.esriSelectionTypeSnapshot,
                              esriSelectionOption.esriSelectionOptionNormal, null);
                            // A selection of one holds only the seed itself, so it is not a
                            // duplicate. Example: with di=0.1, P1 and P2 are 0.05 apart. Seeding
                            // P1 selects both and forms 范围1; P2 is then skipped as a seed.
                            if (pSelectedSet.Count <= 1)
                            {
                                pFeature = pFeatureCursor.NextFeature(); continue;
                            }
                            List<string> aListTemp = new List<string>();
                            IEnumIDs ids = pSelectedSet.IDs;
                            int id = ids.Next();
                            while (id != -1)
                            {
                                IFeature pFeature1 = pLayer.FeatureClass.GetFeature(id);
                                // Field indexes come from the seed feature, which is valid because
                                // both features belong to the same feature class.
                                WdhValue = pFeature1.get_Value(pFeature.Fields.FindField(Wdh)).ToString();
                                XValue = pFeature1.get_Value(pFeature.Fields.FindField(wu)).ToString();
                                YValue = pFeature1.get_Value(pFeature.Fields.FindField(wup)).ToString();
                                // Counts current-version pipes whose start or end point number
                                // equals this point's number. Single quotes in the value are
                                // doubled for the SQL literal. A count above 0 flags the record 是,
                                // otherwise 否.
                                newQuery = "select count(*) from " +ComStructEnumLib.ComClass.SdeSeverPre+ PipeLayerName0 + " where (" + StartPoint + "='" + WdhValue.Replace("'", "''") + "' or " + EndPoint + "='" + WdhValue.Replace("'", "''") + "') and " + Global.CurVersionWhereClause;
                                PipeCount = Convert.ToInt32(DbUtil.GetInstance.ExecuteScalar(newQuery));
                                if (PipeCount > 0)
                                    aListTemp.Add(WdhValue + "/" + XValue + "/" + YValue + "/是/" + id.ToString());
                                else
                                    aListTemp.Add(WdhValue + "/" + XValue + "/" + YValue + "/否/" + id.ToString());
                                // Every member of the cluster is marked as seen, so none of them
                                // starts a duplicate group later.
                                aList.Add(WdhValue);
                                PipeCount = 0;
                                id = ids.Next();
                            }
                            if (aListTemp.Count > 0)
                            {
                                // Group names restart at 范围1 for each layer and increase by one
                                // per cluster found.
                                XHDic.Add("范围" + XHIndex.ToString(), aListTemp);
                                XHIndex = XHIndex + 1;
                            }
                            pFeature = pFeatureCursor.NextFeature();
                        }
                        // Releases the COM cursor once the layer has been scanned.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                    }
                    if (XHDic.Count > 0)
                        m_LayerInfo.Add(name, XHDic);
                    pLayer = pEnumLayer.Next() as IFeatureLayer;
                }
                // Only layers with at least one group were added, so the layer list shows just
                // layers that have duplicates.
                InitControl();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("提示：" + ex.Message);
            }

            Application.DoEvents();
            wait.Close();
        }

        /// <summary>
        /// Rebuilds all three lists from m_LayerInfo. It must run after any change to the
        /// dictionary, or the lists show stale keys.
        /// </summary>
        private void InitControl()
        {
            listBox_Layer.Items.Clear();
            checkedListBox_XH.Items.Clear();
            lstvValveList.Items.Clear();
            foreach (var temp in m_LayerInfo)
            {
                // msgStr holds the display name and tagStr holds the m_LayerInfo key that every
                // handler uses for lookups.
                comboItem newItem = new comboItem();
                newItem.msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(temp.Key);
                newItem.tagStr = temp.Key;
                listBox_Layer.Items.Add(newItem);
            }
            if (listBox_Layer.Items.Count > 0)
            {
                // Selecting the first layer triggers the cascade that fills the group list and the
                // detail rows.
                listBox_Layer.SelectedIndex = 0;
            }
        }
    }
}
