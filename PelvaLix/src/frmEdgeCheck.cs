/*
 * Lists the pipe point features whose configured join field holds a configured value, one row per
 * point with its layer, point ID, X and Y, grouped by layer in a DevExpress grid. On load the form
 * shows a wait window and builds the empty table in initTable. SerchEdgePoint then reads the join
 * settings from Check_ValueSet, queries each matching point layer in the map and binds the filled
 * table to the grid. Double-clicking a row flashes its coordinates on the map, and the export
 * button saves the grid to an Excel file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;

using ZenroZo.Utility;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;

namespace PelvaLix
{
    public partial class frmEdgeCheck : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplied by the constructor; used for the layer walk and checked for null before a point
        /// is flashed.
        /// </summary>
        private IMapControlDefault m_MapControl = null;
        /// <summary>
        /// Created in initTable on load. All four columns are strings, including the coordinates,
        /// which the double-click handler parses back to numbers.
        /// </summary>
        private DataTable m_DataTable=null;
        /// <summary> 
        /// 构造函数
        /// </summary>        
        public frmEdgeCheck( IMapControlDefault MapControl)
        {
            InitializeComponent();

            m_MapControl = MapControl;
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void initTable()
        {
            // The column names are the Chinese labels that SerchEdgePoint writes and the
            // double-click handler reads, so renaming one means changing those lookups too.
            m_DataTable = new DataTable("接边表");
            DataColumn myDataColumn;

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "图层";
            myDataColumn.Caption = "图层";
            myDataColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "管点编号";
            myDataColumn.Caption = "管点编号";
            myDataColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "X坐标";
            myDataColumn.Caption = "X坐标";
            myDataColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "Y坐标";
            myDataColumn.Caption = "Y坐标";
            myDataColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(myDataColumn);
        }

        /// <summary>
        /// Order matters: initTable must run before SerchEdgePoint, which adds rows to m_DataTable.
        /// </summary>
        private void frmEdgeCheck_Load(object sender, EventArgs e)
        {

            ZenroZo.Utility.FormWait frmWait = new ZenroZo.Utility.FormWait();
            frmWait.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            frmWait.Show();
            Application.DoEvents();
            initTable();
            SerchEdgePoint();
            Application.DoEvents();
            frmWait.Close();
        }

        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Export does anything only once a data source is bound, which happens at the end of
        /// SerchEdgePoint.
        /// </summary>
        private void simpleButton_Exp_Click(object sender, EventArgs e)
        {
            if (gridControl1.DataSource != null)
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "EXCEL报表文件(*.xls)|*.xls";
                if (saveDialog.ShowDialog() == DialogResult.OK)
                    gridControl1.ExportToXls(saveDialog.FileName);
            }
        }

        /// <summary>
        /// The join field name and value start as empty strings when no setting row provides them,
        /// and are used as they stand in the where clause.
        /// </summary>
        private void SerchEdgePoint()
        {
            string strGoodFieldName="";
            string keyGoodValue="";

            // The database id comes from the first row typed 管线 in the sub-database table and is
            // used only to pick the settings rows.
            DataRow[] rows = ZenroZo.Utility.Chi2EngConversion.GetInstance.SubDataBaseTab.Select("type='管线'");
            string databaseId = rows[0]["DATABASEID"].ToString();
            // Point layers are taken from the layer table with type P and IsMeet TRUE; this list
            // is not narrowed by database id.
            DataRow[] pRows = ZenroZo.Utility.Chi2EngConversion.GetInstance.LayerNameTab.Select("type='P' and IsMeet='TRUE'");
            List<string> nameList = new List<string>(pRows.Length);

            //构造查询过滤器
            IQueryFilter pQueryFilter = new QueryFilterClass();

            DataTable dtSetting = DbUtil.GetInstance.GetDBTable(" select * from Check_ValueSet where databaseid='" + databaseId.Replace("'", "''") + "'");
            foreach (DataRow dr in dtSetting.Rows)
            {
                object objValue = new object();
                // Rows keyed JoinField and JoinFieldValue set the field name and value. A later
                // row with the same key replaces an earlier one, empty values are skipped, and
                // other keys are ignored.
                if (dr["KEYNAME"].ToString()=="JoinField")
                {
                    objValue = dr["MVALUE"];
                    if (objValue != null && objValue.ToString() != "")
                    {
                        strGoodFieldName = Convert.ToString(objValue);
                    }
                }
                else if (dr["KEYNAME"].ToString()=="JoinFieldValue")
                {
                    objValue = dr["MVALUE"];
                    if (objValue != null && objValue.ToString() != "")
                    {
                        keyGoodValue = Convert.ToString(objValue);
                    }
                }
                else
                { }
            }

            // 提取检查点管线图层名称(中挂名称)
            foreach (DataRow dr in pRows)
            {
                nameList.Add(dr["LAYERFULLNAME"].ToString());
            }
            // With field JOINFLAG and value 1, the clause becomes the version clause followed by "
            // and JOINFLAG='1'"; quotes in the value are doubled. The same filter serves every
            // layer.
            pQueryFilter.WhereClause = ZenroZo.FrameWork.Global.CurVersionWhereClause + " and " + strGoodFieldName + "='" + keyGoodValue.Replace("'", "''") + "'";

            DataRow dataRow;

            string strX = "";
            string strY = "";
            string strXValue = "";
            string strYValue = "";
            string strFieldValue = "";
            string strFieldName="";
            string strLayerRawName = "";

            //创建一个IEnumLayer类型的图层对象
            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            // Passing true makes get_Layers descend into group layers.
            IEnumLayer pEnumLayer = m_MapControl.Map.get_Layers(pUID, true);
            pEnumLayer.Reset();
            //获取第一个要素图层
            IFeatureLayer pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            IDataset pDataset;
            IFeatureCursor pFeatureCursor;
            IFeature pFeature;

            while (pFeatureLayer != null)
            {
                pDataset = pFeatureLayer as IDataset;
                // Upper-cased with the SDE prefix removed so it matches LAYERFULLNAME entries.
                strLayerRawName = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                // Layers named RANP or containing XFZ are skipped even if they are listed in
                // nameList.
                if(strLayerRawName.ToUpper() != "RANP" && !strLayerRawName.ToUpper().Contains("XFZ"))
                {
	                if (nameList.Contains(strLayerRawName))
	                {
                        Application.DoEvents();
                        //顺次提取管点图层的管点编号、X坐标、Y坐标字段名称
                        strFieldName = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管点编号", strLayerRawName);
                        strX = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("X坐标", strLayerRawName);
                        strY = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("Y坐标", strLayerRawName);

	                    // A query filter with no geometry, so every matching point in the layer is
	                    // listed regardless of the map extent.
	                    pFeatureCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
		                pFeature = pFeatureCursor.NextFeature();

		                while (pFeature != null)
		                {
			                dataRow = m_DataTable.NewRow();
                            strFieldValue = pFeature.get_Value(pFeature.Fields.FindField(strFieldName)).ToString();
			                strXValue = pFeature.get_Value(pFeature.Fields.FindField(strX)).ToString();
			                strYValue = pFeature.get_Value(pFeature.Fields.FindField(strY)).ToString();

			                // The layer column shows the map display name, not the raw name used
			                // for matching; the grid groups by this value.
			                dataRow["图层"] = pFeatureLayer.Name.ToString();
			                dataRow["管点编号"] = strFieldValue;
			                dataRow["X坐标"] = strXValue;
			                dataRow["Y坐标"] = strYValue;

			                m_DataTable.Rows.Add(dataRow);
			                pFeature = pFeatureCursor.NextFeature();

		                }
		                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
	                }

                }
                pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
            }

            // The table is bound once, after every layer has been read; export and double-click
            // both depend on this binding.
            gridControl1.DataSource = m_DataTable;
            gridControl1.RefreshDataSource();
            // Grouping by the first column, 图层, puts each layer under its own group, which
            // AutoExpandAllGroups opens.
            gridView1.Columns[0].GroupIndex = 0;
            gridView1.Columns[0].Width = 100;
            gridView1.Columns[1].Width = 100;
            gridView1.Columns[2].Width = 100;
            gridView1.Columns[3].Width = 100;
            gridView1.OptionsView.ShowGroupPanel = true;
        }

        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            // A negative handle means no data row is focused, such as when a group row is
            // selected, so nothing happens.
            if (gridView1.FocusedRowHandle < 0)
            { }
            else
            {
                if (null != m_MapControl)
                {
                    IPoint pPoint = new PointClass();
                    // X and Y are taken from the focused data row's string columns and parsed into
                    // a new point for the shared flash helper.
                    string x = gridView1.GetDataRow(gridView1.FocusedRowHandle)["X坐标"].ToString();
                    string y = gridView1.GetDataRow(gridView1.FocusedRowHandle)["Y坐标"].ToString();
                    pPoint.X = double.Parse(x);
                    pPoint.Y = double.Parse(y);
                    ZenroZo.FrameWork.Global.FlashPoint(pPoint, 25,true);
                }
            }
        }

        /// <summary>
        /// Adds a Count summary for the column named 物探点号 to the group summaries each time the view
        /// raises ColumnChanged.
        /// </summary>
        private void gridView1_ColumnChanged(object sender, EventArgs e)
        {
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "物探点号", gridView1.Columns["物探点号"]);
        }

    }
}
