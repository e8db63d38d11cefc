/*
 * Builds a pipe statistics table from the pipeline layers in the map and shows it in
 * frmFieldStatic, reporting line length and point count per pipe kind and optionally per owner or
 * survey unit. The query button assembles an attribute filter from the unit and construction-date
 * options, always adds Global.CurVersionWhereClause, and then either runs SQL aggregates through
 * DbUtil or walks ArcGIS cursors under a spatial filter. The spatial filter uses m_Geometry, which
 * the map mouse-down handler fills by tracking a rectangle or polygon once a drawing button has
 * set m_ShapeType. initTable must run before any search method, because each one appends rows to
 * m_DataTable using the column names it created. The unit list is rebuilt from the attribute
 * conversion table whenever the unit type changes or units are edited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ComStructEnumLib;
using System.Data;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ADF.CATIDs;
using System.Data.OracleClient;

namespace ZenroZo.AlveZa
{
    public partial class FormInportField : DevExpress.XtraEditors.XtraForm
    {
        
        /// <summary>
        /// Drawing mode for the query area; it stays Null until one of the two drawing buttons is
        /// clicked.
        /// </summary>
        private enum ShapeType
        {
            Null = 0,
            Rect = 1,
            Polygon = 2,
        }
        
        #region 变量
        /// <summary>
        /// Read by the map mouse-down handler, which only tracks a shape when this is not Null.
        /// </summary>
        ShapeType m_ShapeType = ShapeType.Null;

        /// <summary>
        /// Result table; each query replaces it, and the search methods then fill it.
        /// </summary>
        private DataTable m_DataTable;
        private ESRI.ArcGIS.Carto.IActiveViewEvents_Event pAVEvent;
        private ESRI.ArcGIS.Controls.IMapControlEvents2_Event pMapEvents;

        //选择要素的事件，启动算法分析过程
        public delegate void OKEventHandler();
        public event OKEventHandler SelectMessage = null;

        /// <summary>
        /// Copied from Global.PipeDataBaseId on load and used to filter unit names and to open the
        /// unit editor.
        /// </summary>
        private string m_DatabaseId;//数据库ID标识
        /// <summary>
        /// Actual attribute field read in the spatial unit search; it is recomputed for every row
        /// from the unit-type combo text.
        /// </summary>
        private string m_unitfield;//属性单位字段
        #endregion
        #region 绘图
        #region 窗口打开关闭时事件

        /// <summary>
        /// 地图鼠标按下事件，绘制查询范围
        /// </summary>
        private void pMapEvents_OnMouseDown(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            // Tracking starts only when a shape mode is chosen, no map tool is active and the left
            // button (1) is pressed, so normal map tools keep their own clicks.
            if (m_ShapeType != ShapeType.Null && m_pMapControl.CurrentTool == null && button == 1)
            {
                switch (m_ShapeType)
                {
                    case ShapeType.Null:
                        break;
                    case ShapeType.Polygon:
                        // TrackPolygon and TrackRectangle return the drawn geometry, which becomes
                        // both the spatial filter for this form and the shape redrawn after each
                        // refresh.
                        m_Geometry = m_pMapControl.TrackPolygon();
                        Global.QueryGeometry = m_Geometry;
                        break;
                    case ShapeType.Rect:
                        m_Geometry = m_pMapControl.TrackRectangle();
                        Global.QueryGeometry = m_Geometry;
                        break;
                    default:
                        break;
                }
                // Refreshing only the foreground phase raises the after-draw handler below, which
                // paints the new query shape over the map.
                m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.Extent);
            }
        }
        /// <summary>
        /// AV事件
        /// </summary>
        private void pAVEvent_AfterDraw(IDisplay Display, esriViewDrawPhase phase)
        {
            // Draws only in the foreground phase, matching the refresh above, and only once a
            // query shape exists.
            if ((phase == esriViewDrawPhase.esriViewForeground) && (Global.QueryGeometry != null))
            {
                Global.DrawSymbol(Global.QueryGeometry);
            }
        }
        /// <summary>
        /// 关闭页面函数
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗口打开时事件
        /// </summary>
        private void FormInportField_Load(object sender, EventArgs e)
        {
            // Set before the unit list is filled, since initcomboBox filters the conversion table
            // by this database id.
            m_DatabaseId = Global.PipeDataBaseId;
            // Fills the unit-name list for the default unit type shown in the combo.
            comboBoxEdit_DW_SelectedIndexChanged(null, null);
            // Overrides the designer's fixed default dates so that both pickers start at the
            // current date.
            dateEdit_Pre.EditValue = DateTime.Now;
            dateEdit_Last.EditValue = DateTime.Now;
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void simpleButton_Inquiry_Click(object sender, EventArgs e)
        {
            // At least one of the unit, date or area options must be ticked; otherwise the user is
            // told and nothing runs.
            if (!checkBox_DW.Checked && !checkBox_JS.Checked && !checkBox_XZ.Checked)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择属性字段，进行统计！"); return;
            }

            // Rebuilds the result columns now, so that the optional unit column follows the
            // current checkbox and unit-type text.
            initTable();
            string WhereClause = "";
            if (checkBox_DW.Checked)
            {
                // The unit type must be one of the combo's listed items and a unit name must be
                // chosen; free text typed into the type box is rejected here.
                if (comboBoxEdit_DW.Text == "" || comboBoxEdit_DWName.Text == ""
                    || comboBoxEdit_DW.Properties.Items.IndexOf(comboBoxEdit_DW.Text) < 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择统计的单位！"); return;
                }
                // Maps the two known display names to their ComClass field names; any other text
                // is used as the field name unchanged.
                string unitField = comboBoxEdit_DW.Text == "权属单位" ? ComClass.BelongUnitField : (comboBoxEdit_DW.Text == "勘测单位" ? ComClass.SurveyUnitField : comboBoxEdit_DW.Text);
                // Choosing "所有" adds no unit condition, so every unit is counted; single quotes in
                // the name are doubled before it goes into the SQL literal.
                if (comboBoxEdit_DWName.Text != "所有")
                    WhereClause = WhereClause + unitField + "='" + comboBoxEdit_DWName.Text.Replace("'", "''") + "' ";
            }

            if (checkBox_JS.Checked)
            {
                DateTime startDate = (DateTime)dateEdit_Pre.EditValue;
                DateTime endDate = (DateTime)dateEdit_Last.EditValue;
                DateTime tmpDate;
                // Swaps reversed dates, e.g. a start after the end becomes the end, so the range
                // is always ordered by day.
                if (startDate.Date > endDate.Date)
                {
                    tmpDate = startDate;
                    startDate = endDate;
                    endDate = tmpDate;
                }
                // Stretches the range to whole days: the start moves to one second past midnight
                // and the end to 23:59:59.
                startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 00, 00, 01);
                endDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

                string begintime = Global.DoTime(startDate);
                string endtime = Global.DoTime(endDate);

                // The construction-date column name is looked up from its Chinese name; the stored
                // value is converted with TO_DATE before comparing with the cast range bounds.
                string CreateDataField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("建设日期");
                if (WhereClause != "")
                {
                    WhereClause += " and ";
                }
                WhereClause = WhereClause + " " + "TO_DATE(" + CreateDataField + " ,'yyyy-MM-dd') >= cast('" + begintime + "' as date)  and  TO_DATE(" + CreateDataField + " ,'yyyy-MM-dd') <=cast('" + endtime + "' as date)";

            }
            // The version condition is always added, joined with "and" when other conditions
            // exist, so the where clause is never empty after this step.
            if (WhereClause != "")
            {
                WhereClause = WhereClause + " and " + Global.CurVersionWhereClause;
            }
            else
            {
                WhereClause = Global.CurVersionWhereClause;
            }

            // The wait form is shown and DoEvents lets it paint before the search blocks the UI
            // thread; it is closed only after the result window opens.
            FormWait m_Frm = new FormWait();
            m_Frm.Owner = Global.SysMainFrm;
            m_Frm.Show(); Application.DoEvents();
            // Area searches use ArcGIS cursors, grouped by unit when the unit option is ticked;
            // without an area the clause gets a " where " prefix and goes to the SQL path.
            if (checkBox_XZ.Checked)
            {
                if (checkBox_DW.Checked)
                    SpatialFiltersearchData(WhereClause);
                else
                    SpatialFiltersearchData1(WhereClause);
            }
            else
            {
                if (WhereClause != "")
                    WhereClause = " where " + WhereClause;
                searchData(WhereClause);
            }
            // The unit flag tells the result window whether the table has the leading unit column.
            frmFieldStatic frm = new frmFieldStatic(m_DataTable, checkBox_DW.Checked);
            frm.Show(); Application.DoEvents();
            m_Frm.Close();
        }


        /// <summary>
        /// Both date pickers follow the construction-date checkbox, so they are editable only when
        /// that filter is in use.
        /// </summary>
        private void checkBox_JS_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_JS.Checked)
            {
                dateEdit_Last.Enabled = true;
                dateEdit_Pre.Enabled = true;
            }
            else
            {
                dateEdit_Pre.Enabled = false;
                dateEdit_Last.Enabled = false;
            }
        }

        /// <summary>
        /// Unit type and unit name can only be edited when the unit filter is ticked.
        /// </summary>
        private void checkBox_DW_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_DW.Checked)
            {
                comboBoxEdit_DW.Enabled = true;
                comboBoxEdit_DWName.Enabled = true;
            }
            else
            {
                comboBoxEdit_DW.Enabled = false;
                comboBoxEdit_DWName.Enabled = false;
            }
        }

        /// <summary>
        /// The drawing buttons are usable only while area selection is ticked.
        /// </summary>
        private void checkBox_XZ_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_XZ.Checked)
            {
                simpleButton_DBX.Enabled = true;
                simpleButton_JX.Enabled = true;
            }
            else
            {
                simpleButton_JX.Enabled = false;
                simpleButton_DBX.Enabled = false;
            }
        }
        #endregion



        /// <summary>
        /// Any change of unit type reloads the unit-name list for that type.
        /// </summary>
        private void comboBoxEdit_DW_SelectedIndexChanged(object sender, EventArgs e)
        {
            initcomboBox();
        }

        /// <summary>
        /// 绘制矩形
        /// </summary>
        private void simpleButton_JX_Click(object sender, EventArgs e)
        {
            // Clearing the current tool is what lets the map mouse-down handler start tracking a
            // rectangle.
            m_ShapeType = ShapeType.Rect;
            this.m_pMapControl.CurrentTool = null;
        }

        /// <summary>
        /// 绘制多边形
        /// </summary>
        private void simpleButton_DBX_Click(object sender, EventArgs e)
        {
            // Same as the rectangle button, but the next left click on the map tracks a polygon.
            m_ShapeType = ShapeType.Polygon;
            this.m_pMapControl.CurrentTool = null;
        }

        /// <summary>
        /// Opens the unit editor for the current unit type and reloads the names only if the editor
        /// returns OK.
        /// </summary>
        private void simpleButton_Add_Click(object sender, EventArgs e)
        {
            if (comboBoxEdit_DW.Text.Trim() != "")
            {
                frmUnitMody frm = new frmUnitMody(comboBoxEdit_DW.Text, m_DatabaseId);
                frm.Owner = this;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    initcomboBox();
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择要编辑单位类型！");
            }
        }

        /// <summary>
        /// Columns are unit (only when the unit filter is ticked, named after the unit-type text),
        /// pipe kind, length in metres and point count, all strings so that formatted numbers are
        /// stored as text.
        /// </summary>
        private void initTable()
        {
            m_DataTable = new DataTable("组合统计");
            DataColumn aColumn = new DataColumn();

            if (checkBox_DW.Checked)
            {
                aColumn.ColumnName = comboBoxEdit_DW.Text;
                aColumn.Caption = comboBoxEdit_DW.Text;
                aColumn.DataType = Type.GetType("System.String");
                m_DataTable.Columns.Add(aColumn);
            }
            aColumn = new DataColumn();
            aColumn.ColumnName = "管线种类";
            aColumn.Caption = "管线种类";
            aColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(aColumn);
            aColumn = new DataColumn();
            aColumn.ColumnName = "管线长度(米)";
            aColumn.Caption = "管线长度(米)";
            aColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(aColumn);
            aColumn = new DataColumn();
            aColumn.ColumnName = "管点数量(个)";
            aColumn.Caption = "管点数量(个)";
            aColumn.DataType = Type.GetType("System.String");
            m_DataTable.Columns.Add(aColumn);
        }

        /// <summary>
        /// The list always starts with "所有", followed by the Kind values of conversion rows whose
        /// attname equals the unit-type text and whose databaseid matches this form's database.
        /// </summary>
        private void initcomboBox()
        {
            comboBoxEdit_DWName.Properties.Items.Clear();
            comboBoxEdit_DWName.Properties.Items.Add("所有");

            DataRow[] rows = Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("attname='" + comboBoxEdit_DW.Text.Replace("'", "''") + "' and databaseid='" + m_DatabaseId + "'");
            foreach (DataRow row in rows)
            {

                comboBoxEdit_DWName.Properties.Items.Add(row["Kind"].ToString());
            }
            if (comboBoxEdit_DWName.Properties.Items.Count != 0)
            {
                // Selects "所有", so a fresh list counts all units until the user picks one.
                comboBoxEdit_DWName.SelectedIndex = 0;
            }
        }
        //查询管线种类中查询部分
        private void searchData(string WhereClause)
        {
            // SQL path: for each listed polyline layer it sums line lengths and counts the
            // matching point features, using the where clause already prefixed with " where ".
            string name = "";
            string statisticSql = "";
            DataTable PipeGDT, PipeDDT;
            // Only layers whose browse name, after removing the SDE prefix, appears in this list
            // are counted.
            List<string> listLayername = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();
            List<string> listNames = new List<string>();
            // The UID filters the map's layers and the recursive flag includes layers inside group
            // layers; each result is cast to IFeatureLayer.
            ESRI.ArcGIS.esriSystem.UID pUid = new ESRI.ArcGIS.esriSystem.UIDClass();
            pUid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUid, true);
            pEnumLayer.Reset();
            IFeatureLayer pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
            while (pGeoFealayer != null)
            {
                ESRI.ArcGIS.Geodatabase.IDataset pDataset = ((ESRI.ArcGIS.Geodatabase.IDataset)(pGeoFealayer as ESRI.ArcGIS.Geodatabase.IDataset));

                if (listLayername.Contains(pDataset.BrowseName.Replace(ComClass.SdeSeverPre, "")))
                {//添加限制，只统计管线
                    // Point layers are never summed directly; their counts come from the point
                    // table paired with each line layer.
                    if (pGeoFealayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                    {
                        // Names of units that already got a row for this layer; reset per layer so
                        // the point-only pass below only checks this layer.
                        listNames.Clear();
                        name = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pDataset.BrowseName.Replace(ComClass.SdeSeverPre, ""), "PIPEKIND");
                        if (checkBox_DW.Checked)
                        {

                            string PipeType = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "").Trim();
                            string CHNUserFiledName = Chi2EngConversion.GetInstance.GetEngFieldName(comboBoxEdit_DW.Text, PipeType);
                            // Sums the line geometry length per unit field; the unit field name is
                            // resolved per layer because GetEngFieldName takes the pipe type.
                            statisticSql = "select sum(a.shape.len)," + CHNUserFiledName + " from " + pDataset.BrowseName + " a " + WhereClause + " GROUP BY " + CHNUserFiledName;
                        }
                        else
                        {

                            statisticSql = "select sum(a.shape.len) from " + pDataset.BrowseName + " a " + WhereClause;
                        }

                        PipeGDT = DbUtil.GetInstance.GetDBTable(statisticSql);
                        if (checkBox_DW.Checked)
                        {
                            string PipeType = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "").Trim();
                            string CHNUserFiledName = Chi2EngConversion.GetInstance.GetEngFieldName(comboBoxEdit_DW.Text, PipeType);
                            // The point table name is derived from the line table by swapping the
                            // line-layer tag for the point-layer tag.
                            statisticSql = "select count(*)," + CHNUserFiledName + " from " + pDataset.BrowseName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag) + WhereClause + " GROUP BY " + CHNUserFiledName;
                        }
                        else
                        {
                            statisticSql = "select count(*) from " + pDataset.BrowseName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag) + WhereClause;
                        }

                        PipeDDT = DbUtil.GetInstance.GetDBTable(statisticSql);



                        if (!checkBox_DW.Checked)
                        {
                            DataRow aRow = m_DataTable.NewRow();
                            aRow["管线种类"] = name;
                            // Without the unit grouping the aggregate has at most one row; an
                            // empty result or a null sum is written as "0".
                            if (PipeGDT.Rows.Count != 0 && PipeGDT.Rows[0][0].ToString() != "")
                            {
                                aRow["管线长度(米)"] = Convert.ToDouble(PipeGDT.Rows[0][0]).ToString("0.00");
                            }
                            else
                            {
                                aRow["管线长度(米)"] = "0";
                            }
                            if (PipeDDT.Rows.Count != 0 && PipeDDT.Rows[0][0].ToString() != "")
                            {
                                aRow["管点数量(个)"] = PipeDDT.Rows[0][0].ToString();
                            }
                            else
                            {
                                aRow["管点数量(个)"] = "0";
                            }
                            m_DataTable.Rows.Add(aRow);
                        }
                        else
                        {
                            // Each unit in the length result gets one row, and its point count
                            // comes from the matching unit in the point result, compared after
                            // trimming.
                            foreach (DataRow dr in PipeGDT.Rows)
                            {
                                DataRow aRow = m_DataTable.NewRow();
                                aRow[comboBoxEdit_DW.Text] = dr[1].ToString().Trim();
                                aRow["管线种类"] = name;
                                aRow["管线长度(米)"] = Convert.ToDouble(dr[0]).ToString("0.00");
                                aRow["管点数量(个)"] = "0";

                                foreach (DataRow row in PipeDDT.Rows)
                                {
                                    if (row[1].ToString().Trim() == dr[1].ToString().Trim())
                                        aRow["管点数量(个)"] = row[0].ToString();
                                }
                                m_DataTable.Rows.Add(aRow);
                                listNames.Add(dr[1].ToString().Trim());

                            }
                            // Units that only have points get a row with length "0"; e.g. lengths
                            // for A and B and points for B and C give rows A, B and C, with C at
                            // zero length.
                            foreach (DataRow row in PipeDDT.Rows)
                            {
                                if (!listNames.Contains(row[1].ToString().Trim()))
                                {
                                    DataRow aRow = m_DataTable.NewRow();
                                    aRow[comboBoxEdit_DW.Text] = row[1].ToString().Trim();
                                    aRow["管线种类"] = name;
                                    aRow["管线长度(米)"] = "0";
                                    aRow["管点数量(个)"] = row[0].ToString();
                                    m_DataTable.Rows.Add(aRow);
                                }
                            }
                        }
                    }
                }
                pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
            }
        }



        //查询管线种类中空间查询部分

        private void SpatialFiltersearchData(string WhereClause)
        {
            // Cursor path grouped by unit: the drawn geometry intersecting features plus the
            // attribute where clause select both lines and points.
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.WhereClause = WhereClause;
            pSpatialFilter.Geometry = this.m_Geometry;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;

            // Per-layer totals keyed by trimmed unit value; both dictionaries are cleared for each
            // layer before its rows are read.
            Dictionary<string, double> NamesLen = new Dictionary<string, double>();//名称和长度
            Dictionary<string, int> NamesPointCount = new Dictionary<string, int>();//名称和管点数量

            List<string> listLayername = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();

            ESRI.ArcGIS.esriSystem.UID pUid = new ESRI.ArcGIS.esriSystem.UIDClass();
            pUid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            ITable pTable;
            IRow pRow; double dLen = 0; string tname = ""; string name = "";

            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUid, true);
            pEnumLayer.Reset();
            IFeatureLayer pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
            while (pGeoFealayer != null)
            {
                ESRI.ArcGIS.Geodatabase.IDataset pDataset = ((ESRI.ArcGIS.Geodatabase.IDataset)(pGeoFealayer as ESRI.ArcGIS.Geodatabase.IDataset));
                if (listLayername.Contains(pDataset.BrowseName.Replace(ComClass.SdeSeverPre, "")))
                {//添加限制，只统计管线
                    if (pGeoFealayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                    {
                        dLen = 0;
                        NamesLen.Clear();
                        NamesPointCount.Clear();
                        name = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pDataset.BrowseName.Replace(ComClass.SdeSeverPre, ""), "PIPEKIND");
                        pTable = pGeoFealayer.FeatureClass as ITable;

                        // The length is read from the SHAPE.LEN field of each intersecting line
                        // row and added to that row's unit.
                        ESRI.ArcGIS.Geodatabase.ICursor pCursor = pTable.Search(pSpatialFilter, false);
                        pRow = pCursor.NextRow();
                        while (pRow != null)
                        {
                            dLen = Convert.ToDouble(pRow.get_Value(pTable.Fields.FindField("SHAPE.LEN")));
                            m_unitfield = comboBoxEdit_DW.Text;
                            // Maps the two display names to their ComClass fields; other text is
                            // used as a field name directly.
                            switch (m_unitfield)
                            {
                                case "权属单位":
                                    m_unitfield = ComClass.BelongUnitField;
                                    break;
                                case "勘测单位":
                                    m_unitfield = ComClass.SurveyUnitField;
                                    break;
                                default:
                                    break;
                            }
                            tname = pRow.get_Value(pTable.Fields.FindField(m_unitfield)).ToString().Trim();

                            // Adds to an existing unit total or starts a new one, so each unit
                            // ends with one summed length.
                            if (NamesLen.ContainsKey(tname))
                            {
                                NamesLen[tname] = NamesLen[tname] + dLen;
                            }
                            else
                            {
                                NamesLen.Add(tname, dLen);
                            }
                            pRow = pCursor.NextRow();
                        }

                        // The matching point layer is found by name with the line tag swapped for
                        // the point tag and the SDE prefix removed; when it is missing, only
                        // length rows are produced.
                        IFeatureLayer playerPoint = Global.GetSDELayer(pDataset.BrowseName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag).Replace(ComClass.SdeSeverPre, ""));
                        if (playerPoint != null)
                        {
                            pTable = playerPoint.FeatureClass as ITable;

                            ESRI.ArcGIS.Geodatabase.ICursor pCursor1 = pTable.Search(pSpatialFilter, false);
                            pRow = pCursor1.NextRow();
                            while (pRow != null)
                            {

                                m_unitfield = comboBoxEdit_DW.Text;
                                switch (m_unitfield)
                                {
                                    case "权属单位":
                                        {
                                            m_unitfield = ComClass.BelongUnitField;
                                            break;
                                        }

                                    case "勘测单位":
                                        {
                                            m_unitfield = ComClass.SurveyUnitField;
                                            break;
                                        }

                                }
                                // Each intersecting point adds one to its unit's count.
                                tname = pRow.get_Value(pTable.Fields.FindField(m_unitfield)).ToString().Trim();

                                if (NamesPointCount.ContainsKey(tname))
                                {
                                    NamesPointCount[tname] = NamesPointCount[tname] + 1;
                                }
                                else
                                {
                                    NamesPointCount.Add(tname, 1);
                                }
                                pRow = pCursor1.NextRow();
                            }
                            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor1);
                        }

                        //释放空间
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);

                        // One row per unit with length, taking the point count from the same unit
                        // or "0" when it has none.
                        foreach (KeyValuePair<string, double> keyvalue in NamesLen)
                        {
                            DataRow aRow = m_DataTable.NewRow();
                            aRow[comboBoxEdit_DW.Text] = keyvalue.Key;
                            aRow["管线种类"] = name;
                            aRow["管线长度(米)"] = keyvalue.Value.ToString("0.00");
                            if (NamesPointCount.ContainsKey(keyvalue.Key))
                            {
                                aRow["管点数量(个)"] = NamesPointCount[keyvalue.Key].ToString();
                            }
                            else
                            {
                                aRow["管点数量(个)"] = "0";
                            }
                            m_DataTable.Rows.Add(aRow);
                        }
                        // Units with points but no line length get a row with length "0".
                        foreach (KeyValuePair<string, int> keyvalue in NamesPointCount)
                        {
                            if (!NamesLen.ContainsKey(keyvalue.Key))
                            {
                                DataRow aRow = m_DataTable.NewRow();
                                aRow[comboBoxEdit_DW.Text] = keyvalue.Key;
                                aRow["管线种类"] = name;
                                aRow["管线长度(米)"] = "0";
                                aRow["管点数量(个)"] = NamesPointCount[keyvalue.Key].ToString();
                                m_DataTable.Rows.Add(aRow);
                            }
                        }

                    }
                }
                pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
            }
        }



        /// <summary>
        /// Cursor path without unit grouping: one row per layer with the total length and point
        /// count inside the drawn geometry.
        /// </summary>
        private void SpatialFiltersearchData1(string WhereClause)
        {
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.WhereClause = WhereClause;
            pSpatialFilter.Geometry = this.m_Geometry;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;

            Dictionary<string, double> NamesLen = new Dictionary<string, double>();//名称和长度
            Dictionary<string, int> NamesPointCount = new Dictionary<string, int>();//名称和管点数量

            List<string> listLayername = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();

            ESRI.ArcGIS.esriSystem.UID pUid = new ESRI.ArcGIS.esriSystem.UIDClass();
            pUid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            ITable pTable;
            IRow pRow; double dLen = 0; string name = "";

            IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(pUid, true);
            pEnumLayer.Reset();
            IFeatureLayer pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
            while (pGeoFealayer != null)
            {
                ESRI.ArcGIS.Geodatabase.IDataset pDataset = ((ESRI.ArcGIS.Geodatabase.IDataset)(pGeoFealayer as ESRI.ArcGIS.Geodatabase.IDataset));
                if (listLayername.Contains(pDataset.BrowseName.Replace(ComClass.SdeSeverPre, "")))
                {//添加限制，只统计管线
                    if (pGeoFealayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                    {
                        dLen = 0;
                        NamesLen.Clear();
                        NamesPointCount.Clear();
                        name = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pDataset.BrowseName.Replace(ComClass.SdeSeverPre, ""), "PIPEKIND");
                        pTable = pGeoFealayer.FeatureClass as ITable;
                        //长度计算
                        ESRI.ArcGIS.Geodatabase.ICursor pCursor = pTable.Search(pSpatialFilter, false);
                        pRow = pCursor.NextRow();
                        // Layers with no intersecting lines are skipped entirely, so they get no
                        // row and their points are not counted.
                        if (pRow == null)
                        {
                            pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
                            continue;
                        }
                        DataRow aRow = m_DataTable.NewRow();
                        aRow["管线种类"] = name;

                        while (pRow != null)
                        {                            
                            // Sums SHAPE.LEN over all intersecting rows; e.g. lengths 12.5 and
                            // 7.25 give "19.75".
                            dLen = dLen + Convert.ToDouble(pRow.get_Value(pTable.Fields.FindField("SHAPE.LEN")));                                                      
                            pRow = pCursor.NextRow();
                        }
                        aRow["管线长度(米)"] = dLen.ToString("0.00");
                        //管点的个数计算
                        IFeatureLayer playerPoint = Global.GetSDELayer(pDataset.BrowseName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag).Replace(ComClass.SdeSeverPre, ""));
                        if (playerPoint != null)
                        {
                            // Points are counted with FeatureCount under the same spatial filter;
                            // if the point layer is not found this cell stays empty.
                            aRow["管点数量(个)"] = playerPoint.FeatureClass.FeatureCount(pSpatialFilter).ToString();
                        }
                        m_DataTable.Rows.Add(aRow);
                        //释放空间
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);

                    }
                }
                pGeoFealayer = (IFeatureLayer)pEnumLayer.Next();
            }
        }



        #endregion
    }
}
