/*
 * Counts features inside a given geometry by category for a list of layers and shows the counts
 * grouped by layer. On load the result table is built first, then statis fills it. statis loads a
 * code-to-name map from the comparison table for the first layer's database, runs an intersect
 * query on each map feature layer whose name is in the list, and tallies features whose code field
 * value is in that map. The grid groups rows by layer, and the ColumnChanged handler adds a
 * per-group sum of the count column. The export button writes the grid to an .xls file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Data.OracleClient;
using ComStructEnumLib;
using ZenroZo.Utility;
using DbUtil = ZenroZo.Utility.DbUtil;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using System.Runtime.InteropServices;
using Elredex.Pipe.PipeCheck.BusinessModules;

using ZenroZo.Utility;


namespace ZenroZo.AlveZa
{
    public partial class frmYSStatic : DevExpress.XtraEditors.XtraForm
    {
        private ESRI.ArcGIS.Geometry.IGeometry m_Geo;
        /// <summary>
        /// Names are compared against layer browse names upper-cased with the server prefix
        /// removed.
        /// </summary>
        private List<string> m_LayerList;       //需要查询的图层集合
        /// <summary>
        /// Built by initTable and filled by statis; it becomes the grid's data source.
        /// </summary>
        private DataTable pDataTable;
        public frmYSStatic(List<string> LayerList, IGeometry Geo)
        {

            // Only stores the arguments; the query runs when the form loads.
            InitializeComponent();
            m_LayerList = LayerList;
            m_Geo = Geo;
        }


        private void frmYSStatic_Load(object sender, EventArgs e)
        {
            FormWait formwait = new FormWait();
            formwait.Owner = Global.SysMainFrm;
            formwait.Show();
            // DoEvents lets the wait form paint before the long query blocks the UI thread.
            Application.DoEvents();
            initTable();
            // Must follow initTable, because statis adds rows by that table's column names.
            statis();    //统计
            Application.DoEvents();
            formwait.Close();
        }


        //初始化表格数据
        private void initTable()
        {
            // The first two columns are strings; the count column holds an integer so it can be
            // summed.
            pDataTable = new DataTable("区域统计");
            DataColumn pColumn = new DataColumn();
            pColumn.ColumnName = "图层";
            pColumn.Caption = "图层";
            pColumn.DataType = Type.GetType("System.String");
            pDataTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "附属设施";
            pColumn.Caption = "附属设施";
            pColumn.DataType = Type.GetType("System.String");
            pDataTable.Columns.Add(pColumn);

            pColumn = new DataColumn();
            pColumn.ColumnName = "数量(个)";
            pColumn.Caption = "数量(个)";
            pColumn.DataType = Type.GetType("System.Int32");
            pDataTable.Columns.Add(pColumn);
        }

        ///要素统计
        private void statis()
        {
            try
            {
                // With no layers the grid gets no data source, and export then does nothing.
                if (m_LayerList.Count == 0)
                    return;
                string sql = "";

                DataTable pTable = new DataTable();
                Dictionary<string, string> ShpDic = new Dictionary<string, string>();
                // Only the first layer's database id selects the code map, which is then applied
                // to every layer.
                string pDatabaseid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(m_LayerList[0]);
                // A null database id becomes an empty literal; quotes are doubled.
                sql = "select distinct shpcode,name from comparison where databaseid='" + (pDatabaseid == null ? "" : pDatabaseid.Replace("'", "''")) + "'";
                pTable = DbUtil.GetInstance.GetDBTable(sql);
                foreach (DataRow row in pTable.Rows)
                {
                    // Rows with shpcode "0000" are kept out of the map.
                    if (row["shpcode"].ToString() != "0000")
                        ShpDic.Add(row["shpcode"].ToString(), row["name"].ToString());
                }

                //空间过滤
                ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                // Matches features that intersect the given geometry and pass the where clause on
                // the end-time column.
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pSpatialFilter.Geometry = this.m_Geo;
                pSpatialFilter.WhereClause = ComStructEnumLib.ComClass.p_endtime + "='99999999999999'";

                // fuTable gets one row per matching feature and fushu the distinct names in order
                // of first appearance; together they give the count for each name.
                DataTable fuTable = new DataTable();
                DataColumn column = new DataColumn();
                column.ColumnName = "附属设施";
                column.Caption = "附属设施";
                column.DataType = Type.GetType("System.String");
                fuTable.Columns.Add(column);


                List<string> fushu = new List<string>();


                //要素代码
                string strDmField = "";
                string strShpCode;
                string fieldname = "";
                IFeatureLayer pFeatLayer;
                //获得地图文档中的图层
                UID uid = new UIDClass();
                uid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                // The true argument makes the enumeration descend into group layers.
                IEnumLayer layers = Global.MapControl.Map.get_Layers(uid, true);
                layers.Reset();

                pFeatLayer = layers.Next() as IFeatureLayer;
                // Loops until Next yields null.
                while (pFeatLayer != null)
                {
                    //获得图层的数据集
                    IDataset pDataset = pFeatLayer as IDataset;
                    // Normalized the same way as the names in m_LayerList, so the Contains test
                    // can match.
                    fieldname = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                    if (!m_LayerList.Contains(fieldname))
                    {
                        pFeatLayer = layers.Next() as IFeatureLayer;
                        continue;
                    }
                    Application.DoEvents();

                    // The code field's name is resolved separately for each layer.
                    strDmField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("要素代码", fieldname);
                    IFeatureCursor pfcs = pFeatLayer.FeatureClass.Search(pSpatialFilter, false);
                    IFeature pfeat = pfcs.NextFeature();
                    while (pfeat != null)
                    {
                        // Features of a layer without the code field add nothing.
                        if (pfeat.Fields.FindField(strDmField) != -1)
                        {
                            strShpCode = pfeat.get_Value(pfeat.Fields.FindField(strDmField)).ToString();
                            if (ShpDic.ContainsKey(strShpCode))
                            {

                                DataRow newrow = fuTable.NewRow();
                                newrow["附属设施"] = ShpDic[strShpCode];
                                fuTable.Rows.Add(newrow);
                                if (!fushu.Contains(ShpDic[strShpCode]))
                                {
                                    fushu.Add(ShpDic[strShpCode]);
                                }

                            }
                        }
                        pfeat = pfcs.NextFeature();
                    }
                    // Released before moving on so the cursor's COM resources do not pile up
                    // across layers.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pfcs);

                    if (fushu.Count != 0)
                    {
                        for (int i = 0; i < fushu.Count; i++)
                        {

                            string fushuValue = fushu[i].ToString();
                            // Counts rows with this name; quotes are doubled for the filter. E.g.
                            // features named X, X, Y give rows (layer, X, 2) and (layer, Y, 1).
                            DataRow[] dr = fuTable.Select("附属设施='" + fushuValue.Replace("'", "''") + "'");
                            string lengthValue = dr.Length.ToString();

                            //向DATATABLE 中插值
                            DataRow newrow = pDataTable.NewRow();
                            newrow["图层"] = pFeatLayer.Name.ToString();
                            newrow["附属设施"] = fushuValue;
                            // Assigned as a string; the Int32 column converts it on assignment.
                            newrow["数量(个)"] = lengthValue;
                            pDataTable.Rows.Add(newrow);
                        }
                    }
                    // Both collections are cleared per layer so one layer's counts never carry
                    // into the next.
                    fushu.Clear();
                    fuTable.Rows.Clear();
                    fuTable.Clear();

                    pFeatLayer = layers.Next() as IFeatureLayer;
                }


                gridControl1.DataSource = pDataTable;
                // Groups rows by the layer column.
                gridView1.Columns[0].GroupIndex = 0;
                gridView1.Columns[0].Width = 100;
                gridView1.Columns[1].Width = 100;
                gridView1.OptionsView.ShowGroupPanel = true;

            }
            catch (Exception)
            {
                // Rethrows unchanged, so the error reaches the Load handler's caller and the wait
                // form is not closed.
                throw;
            }
        }

        private void gridView1_ColumnChanged(object sender, EventArgs e)
        {
            // Runs on every ColumnChanged event; the sum summary item is added only once.
            foreach (DevExpress.XtraGrid.GridGroupSummaryItem item in gridView1.GroupSummary)
                if (item.FieldName == "数量(个)") return;
            // Shows the count column's sum for each group under the category column.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "数量(个)", gridView1.Columns["附属设施"]);
        }

        //退出
        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //输出
        private void simpleButton_Exp_Click(object sender, EventArgs e)
        {
            // Export is offered only once statis has bound the data.
            if (gridControl1.DataSource != null)
            {
                SaveFileDialog pSaveFileDialog = new SaveFileDialog();
                pSaveFileDialog.Filter = "EXCEL报表文件(*.xls)|*.xls";
                if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    gridControl1.ExportToXls(pSaveFileDialog.FileName);
                }
            }
        }
    }
}
