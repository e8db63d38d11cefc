/*
 * Looks up a typed point number across the pipe point tables and shows the matching point in the
 * top grid and the lines that start or end at it in the bottom grid. It also highlights both on
 * the map. The search button clears the map selection and passes the trimmed input to
 * FillDataByPoint. That method reads column names from the mapping table in the system database,
 * then tries each pipe code against the pipe database until one point table has a match. The
 * hidden textBox1 carries the pipe code to the two double-click handlers, which rebuild layer
 * names from it to locate the clicked point or line.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;



namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 同步查询
    /// </summary>
    public class frmSameCheck : DevExpress.XtraEditors.XtraForm
    {
        private ExecLocateEventHandler ExecLocationEvent;
        private DevExpress.XtraGrid.GridControl gridDetail;
        private DevExpress.XtraGrid.GridControl gridMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        /// <summary>
        /// Never shown to the user. FillDataByPoint writes the current pipe code here, and both
        /// double-click handlers put it in front of the configured point or line suffix to name the
        /// map layer.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;


        public frmSameCheck()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path releases the container's components. When called with false,
            // only the base class cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="m_ExpNO"></param>
        private void FillDataByPoint(string m_ExpNO)
        {
            string strSQL;
            // Maps each source name in 成图字段映射表 to its configured value. It stays empty or partial
            // if the query fails.
            var hashTable = new Hashtable();
            try
            {
                // Column names come from this mapping table in the system database. Point and line
                // rows are read later through the pipe database connection.
                strSQL = "Select * from 成图字段映射表";
                var sqlCmd = new OleDbCommand(strSQL, SystemHandler.Instance.SysDB.Connection);
                OleDbDataReader odrSQL = sqlCmd.ExecuteReader();
                while (odrSQL.Read())
                {
                    // Hashtable.Add throws on a duplicate 源 value, so the mapping table must hold
                    // each source name once. The catch then shows the error and the lookups below
                    // see a partial table.
                    hashTable.Add(odrSQL["源"].ToString().Trim(), odrSQL["值"].ToString().Trim());
                }

                odrSQL.Close();
                odrSQL = null;
                sqlCmd.Dispose();
            }
            catch (Exception eX)
            {
                XtraMessageBox.Show(eX.ToString());
            }

            // These three mapping entries must exist. If the mapping table could not be read, or a
            // key is absent, nothing is filled.
            if ((hashTable["一般管点主字段"] == null) || (hashTable["一般管线起点点号"] == null) || (hashTable["一般管线终点点号"] == null))
            {
                return;
            }
            // Only three of the five slots are filled.
            var keys = new string[5];
            // The names are uppercased, yet the lookup of keys[0] in the filled table below still
            // works, because DataTable column lookup by name falls back to a case-insensitive
            // match.
            keys[0] = hashTable["一般管点主字段"].ToString().Trim().ToUpper();
            keys[1] = hashTable["一般管线起点点号"].ToString().Trim().ToUpper();
            keys[2] = hashTable["一般管线终点点号"].ToString().Trim().ToUpper();
            string nodeSQL = "";

            DataSet setPointHit = new DataSet();
            OleDbDataAdapter adaNodeLine = null;
            OleDbDataAdapter adaNode = null;
            bool isFinded = false;
            try
            {
                strSQL = "select distinct 代码 from 管线定义表";
                var adaPipeValue = new OleDbDataAdapter(strSQL, SystemHandler.Instance.SysDB.Connection);
                // DISTINCT keeps each code once, so every point table is filled under its own name
                // in the shared DataSet.
                adaPipeValue.Fill(setPointHit, "table");
                DataTable tablePipeValue = setPointHit.Tables["table"];
                foreach (DataRow row in tablePipeValue.Rows)
                {
                    // Each distinct code from 管线定义表 names a point table by appending "POINT".
                    // Codes are tried in query order and the first table with a matching row wins.
                    string nodePipeValue = row["代码"].ToString().Trim() + "POINT";
                    // The hidden textBox1 keeps the current code. The double-click handlers later
                    // rebuild layer names from it, so it must hold the code of the table that
                    // matched.
                    textBox1.Text = row["代码"].ToString().Trim();
                    // The table and column names are concatenated, not parameterised. Only the
                    // point number goes through the OleDb positional parameter.
                    nodeSQL = "Select * from " + nodePipeValue + " WHERE " + keys[0] + "=?";
                    try
                    {
                        adaNode = new OleDbDataAdapter(nodeSQL, SystemHandler.Instance.PipeDB.Connection);
                        adaNode.SelectCommand.Parameters.AddWithValue("?", m_ExpNO);
                        
                        // Fill adds a table named after the point table, so tables from codes
                        // tried earlier stay in setPointHit alongside the one that matches.
                        adaNode.Fill(setPointHit, nodePipeValue);
                    }
                    catch
                    {
                        // A code whose point table is missing or fails to query is skipped
                        // silently rather than ending the search.
                        continue;
                    }
                    DataTable tableList = setPointHit.Tables[nodePipeValue];
                    if (tableList.Rows.Count > 0)
                    {
                        gridMain.DataSource = tableList;
                        // The stored number replaces the typed one, so the line query matches the
                        // value exactly as the database holds it.
                        m_ExpNO = tableList.Rows[0][keys[0]].ToString();
                        // The line table name is the same code plus the configured line suffix.
                        // For a code AB and a suffix _L it would be AB_L, and the map layer below
                        // is named the same way.
                        string strLineName = row["代码"].ToString().Trim() +
                                              PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识");
                        // The window title shows the line table name and the stored point number,
                        // for example AB_L(P1).
                        this.Text = strLineName + "(" + m_ExpNO + ")";
                        nodeSQL = "Select * from " + strLineName + " WHERE "
                                    + keys[1] + "=?"
                                    + " OR " + keys[2] + "=?";
                        // Lines are selected when either end is the matched point, so a point
                        // joined by three pipes yields three rows.
                        adaNodeLine = new OleDbDataAdapter(nodeSQL, SystemHandler.Instance.PipeDB.Connection);
                        // OleDb parameters are positional, so the same value is added twice, once
                        // for each "?" (start point, then end point).
                        adaNodeLine.SelectCommand.Parameters.AddWithValue("?", m_ExpNO);
                        adaNodeLine.SelectCommand.Parameters.AddWithValue("?", m_ExpNO);
                        adaNodeLine.Fill(setPointHit, strLineName);
                        // The detail grid binds through DataSet plus DataMember, while the main
                        // grid binds the table directly. The finally block disposes setPointHit
                        // after either binding.
                        gridDetail.DataSource = setPointHit;
                        gridDetail.DataMember = strLineName;
                        isFinded = true;
                        // Without a pipe map the grids are still filled, and the method still
                        // returns as found.
                        if (SystemHandler.Instance.PipeMap != null)
                        {
                                //计算此时对应的LYR名称
                              
                            SystemHandler.Instance.PipeMap.SelectPointFeatures(textBox1.Text.Trim() + PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识"),tableList);
                            // Both selections use the rows just read, so the map highlights
                            // exactly what the two grids show.
                            SystemHandler.Instance.PipeMap.SelectLineFeatures(textBox1.Text.Trim() + PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识"), setPointHit.Tables[strLineName]);
                            SystemHandler.Instance.PipeMap.ZoomToSelection();
                            SystemHandler.Instance.ChangeSelectedTabPage(1);
                        }
                        // Returning here skips the not-found message and the grid reset below.
                        // Only the first matching code is shown.
                        return;
                    }
                }

                if (!isFinded)
                {
                    XtraMessageBox.Show("未搜索到该管点编号对应的数据", "浏览管线数据", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                }
               
                // This is reached only when no code matched. It clears whatever an earlier search
                // left in both grids.
                gridMain.DataSource = null;
                gridDetail.DataSource = null;
                return;
            }
            catch (OleDbException eX)
            {
                // Only OleDb errors are reported here. An exception of another type, for example
                // from the map calls, leaves the method after the finally block has run.
                XtraMessageBox.Show(eX.Message, "浏览管线数据", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // This block runs on every return path above, including the early one after a
                // match. An adapter stays null when the loop never reached its creation.
                if (adaNodeLine != null)
                    adaNodeLine.Dispose();
                if (adaNode != null)
                    adaNode.Dispose();
                if (setPointHit != null)
                    setPointHit.Dispose();
            }
        }



        /// <summary>
        /// Locates the focused line on the map by its start and end point numbers. The layer code
        /// comes from textBox1, so the lookup matches rows filled by FillDataByPoint.
        /// </summary>
        private void gridDetail_DoubleClick(object sender, EventArgs e)
        {
            int iRow = gridView2.FocusedRowHandle;
            // FocusedRowHandle is negative when no data row is focused, such as on an empty grid,
            // so nothing happens then.
            if (iRow > -1)
            {
                string strValue1 = string.Empty;
                string strValue2 = string.Empty;
                string m_str1 = string.Empty;
                string m_str2 = string.Empty;
                try
                {
                    // The configured start and end column names are tried first. If either lookup
                    // throws, including a null cell value, the literal column names are used
                    // instead.
                    m_str1 = PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号");
                    m_str2 = PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号");
                    strValue1 = gridView2.GetRowCellValue(iRow, m_str1).ToString();
                    strValue2 = gridView2.GetRowCellValue(iRow, m_str2).ToString();
                }
                catch
                {
                    try
                    {
                        strValue1 = gridView2.GetRowCellValue(iRow, "起点点号").ToString();
                        strValue2 = gridView2.GetRowCellValue(iRow, "终点点号").ToString();
                        // The names are switched only after both fallback reads succeed, so the
                        // clause never mixes configured names with fallback values.
                        m_str1 = "起点点号";
                        m_str2 = "终点点号";
                    }
                    catch
                    {
                    }
                }


                // Locating needs both end numbers, since the line is picked by the pair of start
                // and end points.
                if (SystemHandler.Instance.PipeMap != null
                     && !string.IsNullOrEmpty(strValue1)
                     && !string.IsNullOrEmpty(strValue2))
                {
                    // Quotes are doubled to keep each value inside its literal. Start 12 and end
                    // O'5 with the fallback names give 起点点号='12' and 终点点号='O''5'.
                    SystemHandler.Instance.PipeMap.LocationFeature(
                        textBox1.Text.Trim() +
                        PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识"),
                        m_str1 + "='" + strValue1.Replace("'", "''") + "' and "
                        + m_str2 + "='" + strValue2.Replace("'", "''") + "'");
                }
            }
        }

        /// <summary>
        /// Locates the focused point on the map by its point number, in the layer named from
        /// textBox1 and the point suffix.
        /// </summary>
        private void gridMain_DoubleClick(object sender, EventArgs e)
        {
            string strExpNo = string.Empty;

            int iRow = gridView1.FocusedRowHandle;
            if (iRow > -1)
            {
                string strValue = string.Empty;
                
                try
                {
                    strExpNo = PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号");
                    strValue = gridView1.GetRowCellValue(iRow, strExpNo).ToString();
                }
                catch
                {
                    try
                    {
                        strValue = gridView1.GetRowCellValue(iRow, "管点编号").ToString();
                        // As in the line handler, the column name changes only once the fallback
                        // read has succeeded.
                        strExpNo = "管点编号";
                    }
                    catch
                    {
                    }
                }
                     

                // The layer name is the code stored by the last successful search plus the point
                // suffix. Double-clicking before any search uses an empty code.
                if ( SystemHandler.Instance.PipeMap != null && !string.IsNullOrEmpty(strValue) )
                {
                    // A value P1 in column 管点编号 gives the clause 管点编号='P1'. An apostrophe in the
                    // value would be doubled as in the line handler.
                    SystemHandler.Instance.PipeMap.LocationFeature(
                       textBox1.Text.Trim()+
                       PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识"),
                        strExpNo + "='" + strValue.Replace("'", "''") + "'");
                }
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gridMain = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridDetail = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label1 = new System.Windows.Forms.Label();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 34);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(557, 413);
            this.splitContainerControl1.SplitterPosition = 171;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gridMain);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(549, 167);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "管点信息";
            // 
            // gridMain
            // 
            this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMain.Location = new System.Drawing.Point(3, 18);
            this.gridMain.MainView = this.gridView1;
            this.gridMain.Name = "gridMain";
            this.gridMain.Size = new System.Drawing.Size(543, 146);
            this.gridMain.TabIndex = 1;
            this.gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridMain.DoubleClick += new System.EventHandler(this.gridMain_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridMain;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridDetail);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(549, 230);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管线信息";
            // 
            // gridDetail
            // 
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.Location = new System.Drawing.Point(3, 18);
            this.gridDetail.MainView = this.gridView2;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.Size = new System.Drawing.Size(543, 209);
            this.gridDetail.TabIndex = 0;
            this.gridDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.gridDetail.DoubleClick += new System.EventHandler(this.gridDetail_DoubleClick);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridDetail;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "物探点号：";
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "";
            this.textEdit1.Location = new System.Drawing.Point(73, 4);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(120, 21);
            this.textEdit1.TabIndex = 3;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(208, 3);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(72, 25);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "查询";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(299, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(72, 22);
            this.textBox1.TabIndex = 5;
            this.textBox1.Visible = false;
            // 
            // frmSameCheck
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(557, 447);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.splitContainerControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSameCheck";
            this.Text = "同步查询";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Starts a search from the typed point number.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The map selection is cleared before each search, so highlights from the previous
            // point do not remain when the new one is not found.
            ZenroZo.FrameWork.Global.MapControl.Map.ClearSelection();
            (ZenroZo.FrameWork.Global.MapControl.Map as IActiveView).Refresh();

            // Whitespace-only input passes this check and is searched as an empty number after
            // Trim.
            if (this.textEdit1.Text != "")
            {
                // Whitespace around the number is removed here, so the query and the window title
                // use the trimmed value.
                FillDataByPoint(textEdit1.Text.Trim());
            }
            else
            {
                Elredex.Framework.MessageBoxUtils.ShowInfoMessageOK("管点编号不能为空，请输入管点编号.");
            }
        }
    }
}
