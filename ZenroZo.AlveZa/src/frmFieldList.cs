/*
 * Computes grouped statistics over a DataTable passed in by the caller. The Load handler lists its
 * columns in two checked lists: one for group fields and one for numeric statistic fields. On
 * confirm, a set of rows is selected either by each distinct value of every checked group field or
 * by one filter text from the filter dialog. For each set, GetNum appends five rows (count, sum,
 * max, min, average) to resultTable through GetNumAll. resultTable is then bound to a grid that is
 * grouped by the filter text; the grid, view and tab control must be supplied through the public
 * properties first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 查询统计：选择分组字段和统计字段，计算记录个数、总和、最大值、最小值、平均值
    /// </summary>
    public class frmFieldList : DevExpress.XtraEditors.XtraForm
    {
        #region 属性

        /// <summary>
        /// Group-field list, filled by the Load handler with every column name except OBJECTID.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        /// <summary>
        /// Statistic-field list, filled only with Double, Int32 and Decimal columns.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl2;
        /// <summary>
        /// simpleButton1 runs the statistics, simpleButton2 closes the form, and simpleButton3
        /// opens the filter dialog.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        /// <summary>
        ///  需要修改或存储的数据表
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Distinct values of the group field being processed; GetFieldValue rebuilds it, IsExit
        /// checks against it, and the grouping loop in simpleButton1_Click iterates it.
        /// </summary>
        private ArrayList arrayFields;
        /// <summary>
        /// Holds the columns 统计列 and 统计项, then one column per checked statistic field; five rows
        /// are added for each filter.
        /// </summary>
        private DataTable resultTable;
        /// <summary>
        /// Filter text returned by the filter dialog; null or empty means grouping by distinct
        /// values instead.
        /// </summary>
        private string sqlTxt = null;
        DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        /// <summary>
        /// InitializeComponent does not create this view, so the caller has to assign it before the
        /// confirm button is used.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView2
        {
            get { return gridView2; }
            set { gridView2 = value; }
        }
        /// <summary>
        /// Also assigned only by the caller; resultTable is bound to it as DataSource.
        /// </summary>
        DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.GridControl GridControl1
        {
            get { return gridControl1; }
            set { gridControl1 = value; }
        }

        /// <summary>
        /// Caller-supplied tab control whose third page (index 2) is selected to show results.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        public DevExpress.XtraTab.XtraTabControl XtraTabControl1
        {
            get { return xtraTabControl1; }
            set { xtraTabControl1 = value; }
        }

        #endregion

        #region View Code

        public frmFieldList()
        {
            // Creates the two lists, three buttons and two group boxes, and wires the Load and
            // Click handlers.
            InitializeComponent();

        }

        /// <summary>
        /// The table must come from this constructor; the parameterless one leaves dt null and the
        /// Load handler would then throw.
        /// </summary>
        public frmFieldList(DataTable dtMain)
            : this()
        {
            // The same table object is kept, and Select reads it directly, so caller changes show
            // up in the next query.
            this.dt = dtMain;
        }

        #endregion

        /// <summary>
        /// 【事务逻辑】加载，根据表的列，窗体上绘制
        /// </summary>
        private void frmFieldList_Load(object sender, EventArgs e)
        {
            // Every column except OBJECTID can be a group field, but only Double, Int32 and
            // Decimal columns can be statistic fields.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName == "OBJECTID")
                {
                    continue;
                }
                else
                {
                    this.checkedListBoxControl1.Items.Add(dt.Columns[i].ColumnName, false);

                    string typeName = dt.Columns[i].DataType.ToString().Trim();
                    // The check compares full type names, so columns of other numeric types such
                    // as Int64, Int16 or Single are not offered as statistic fields.
                    if (dt.Columns[i].DataType.ToString().Trim() == "System.Double" || dt.Columns[i].DataType.ToString().Trim() == "System.Int32"
                        || dt.Columns[i].DataType.ToString().Trim() == "System.Decimal")
                    {
                        this.checkedListBoxControl2.Items.Add(dt.Columns[i].ColumnName, false);
                    }
                }
            }

        }

        /// <summary>
        /// 是否存在此列
        /// </summary>
        /// <param name="columnsName"></param>
        /// <returns></returns>
        private bool IsHaveColumns(string columnsName)
        {
            bool exists = false;
            // Linear scan with exact, case-sensitive name comparison.
            for (int j = 0; j < resultTable.Columns.Count; j++)
            {
                if (resultTable.Columns[j].ColumnName == columnsName)
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// 【界面逻辑】查询统计结果
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            #region 显示在DataGrid控件上
            // The result table is rebuilt on every click, so earlier results are discarded.
            this.resultTable = new DataTable("tt");
            DataColumn fieldColumn = new DataColumn("统计列");
            DataColumn itemColumn = new DataColumn("统计项");
            this.resultTable.Columns.Add(fieldColumn);
            this.resultTable.Columns.Add(itemColumn);
            #endregion

            // At least one item must be checked in each list. Otherwise the new empty resultTable
            // is left unbound and nothing is computed.
            if (this.checkedListBoxControl1.CheckedItems.Count == 0 || this.checkedListBoxControl2.CheckedItems.Count == 0)
            {
                XtraMessageBox.Show("请选择分组或统计的字段！");
                return;
            }
            else
            {
                //统计的列名
                ArrayList arrayNameStat = new ArrayList();
                for (int i = 0; i < this.checkedListBoxControl2.CheckedItems.Count; i++)
                {
                    // Every checked name is kept in list order; GetNum writes one cell per name
                    // into the column of that name.
                    arrayNameStat.Add(this.checkedListBoxControl2.CheckedItems[i].ToString());
                    #region 显示在DataGrid控件上
                    // CheckedItems is not guaranteed unique by name, so the column is added only
                    // if resultTable does not already have it.
                    if (!IsHaveColumns(this.checkedListBoxControl2.CheckedItems[i].ToString()))
                    {
                        DataColumn dcShow = new DataColumn(this.checkedListBoxControl2.CheckedItems[i].ToString());
                        this.resultTable.Columns.Add(dcShow);
                    }
                    #endregion
                }


                // A filter set through the filter dialog replaces the per-value grouping
                // completely; the checked group fields are then not used.
                if (sqlTxt == null || sqlTxt == "")
                {
                    //对选择列名进行循环
                    for (int i = 0; i < this.checkedListBoxControl1.CheckedItems.Count; i++)
                    {
                        // This list is replaced by GetFieldValue's result, which is the same
                        // object as this.arrayFields iterated below.
                        ArrayList arrayNameVaue = new ArrayList();
                        //统计的列名
                        string fieldName = this.checkedListBoxControl1.CheckedItems[i].ToString();
                        //根据列名从数据表中,找到每列不相同的数据集
                        arrayNameVaue = GetFieldValue(this.dt, fieldName);
                        //对数据分组后，再查询对应累加的值
                        for (int j = 0; j < arrayFields.Count; j++)
                        {
                            string sql;
                            // DBNull converts to an empty string in GetFieldValue, so an empty
                            // value is matched with "IS NULL" instead of a quoted literal.
                            if (arrayFields[j].ToString() == "")
                            {
                                sql = fieldName + " IS NULL";
                            }
                            else
                            {
                                // Single quotes are doubled for the DataTable.Select expression
                                // syntax, e.g. O'Neil becomes 'O''Neil'.
                                sql = fieldName + @"='" + arrayFields[j].ToString().Replace("'", "''") + @"'";
                            }
                            try
                            {
                                // Example: field Type with value PE gives the expression
                                // Type='PE'.
                                DataRow[] dataRowSelected = this.dt.Select(sql);
                                // Each distinct value appends five rows, so group fields with 3
                                // and 4 distinct values give (3+4)*5 = 35 rows.
                                GetNum(dataRowSelected, arrayNameStat, sql);
                            }
                            catch
                            {
                                // Select or GetNum failed. Rows already added to resultTable stay there,
                                // but the grid is not rebound.
                                XtraMessageBox.Show("没有查到相应的记录！");
                                return;
                            }

                        }
                    }
                }
                else
                {
                    try
                    {
                        // The filter text is used unchanged as a DataTable.Select expression, so a
                        // syntax error ends in the catch.
                        DataRow[] dataRowSelected = this.dt.Select(sqlTxt);
                        // When nothing matches, Select returns an empty array, and GetNum still
                        // adds five rows with a count of 0 and all other values 0.
                        GetNum(dataRowSelected, arrayNameStat, sqlTxt);
                    }
                    catch
                    {
                        XtraMessageBox.Show("没有查到相应的记录！");
                        return;
                    }
                }
                #region 显示在控件上
                //跳到查询页面
                this.xtraTabControl1.SelectedTabPageIndex = 2;
                // Columns are cleared first so the grid builds new ones from resultTable's current schema
                // instead of keeping the previous run's.
                this.gridView2.Columns.Clear();
                // Binding happens only after every filter has been processed, so the grid sees the
                // complete table.
                this.gridControl1.DataSource = this.resultTable;
                // Column 0 is "统计列", so the five statistic rows of each filter are grouped under
                // that filter.
                this.gridView2.Columns[0].GroupIndex = 0;
                this.gridView2.OptionsView.ShowGroupPanel = true;
                this.gridView2.ExpandAllGroups();
                #endregion

            }
        }

        /// <summary>
        /// 【中间业务】查询出统计结果
        /// </summary>
        /// <param name="drs"></param>
        /// <param name="fieldStat"></param>
        private void GetNum(DataRow[] drs, ArrayList fieldStat, string sql)
        {
            int totalNum = 0;
            int MaxNum = 0;
            int MinNum = 0;
            int AvgNum = 0;
            int valueInt = 0;
            #region 记录个数
            // Each block builds one row labelled with the filter in parentheses, e.g.
            // "(Type='PE')", plus the statistic name. It then fills one cell per statistic field.
            DataRow dr = this.resultTable.NewRow();
            dr["统计列"] = "(" + sql + ")";
            dr["统计项"] = "记录个数";
            // This count includes rows whose value in that field is null, while the average from
            // GetNumAll divides only by non-null values.
            for (int i = 0; i < fieldStat.Count; i++)
            {
                // The count is the same for every statistic field: the number of matched rows.
                dr[fieldStat[i].ToString()] = drs.GetLength(0);
            }
            resultTable.Rows.Add(dr);
            #endregion

            #region 总和
            dr = this.resultTable.NewRow();
            dr["统计列"] = "(" + sql + ")";
            dr["统计项"] = "总和";
            for (int i = 0; i < fieldStat.Count; i++)
            {
                // GetNumAll scans all matched rows again for each statistic and each field.
                dr[fieldStat[i].ToString()] = this.GetNumAll(drs, fieldStat[i].ToString(), "totalNum");
            }
            resultTable.Rows.Add(dr);
            #endregion


            #region 最大值
            dr = this.resultTable.NewRow();
            dr["统计列"] = "(" + sql + ")";
            dr["统计项"] = "最大值";
            for (int i = 0; i < fieldStat.Count; i++)
            {
                dr[fieldStat[i].ToString()] = this.GetNumAll(drs, fieldStat[i].ToString(), "MaxNum");
            }
            resultTable.Rows.Add(dr);
            #endregion

            #region 最小值
            dr = this.resultTable.NewRow();
            dr["统计列"] = "(" + sql + ")";
            dr["统计项"] = "最小值";
            for (int i = 0; i < fieldStat.Count; i++)
            {
                dr[fieldStat[i].ToString()] = this.GetNumAll(drs, fieldStat[i].ToString(), "MinNum");
            }
            resultTable.Rows.Add(dr);
            #endregion

            #region 平均值
            dr = this.resultTable.NewRow();
            dr["统计列"] = "(" + sql + ")";
            dr["统计项"] = "平均值";
            for (int i = 0; i < fieldStat.Count; i++)
            {
                dr[fieldStat[i].ToString()] = this.GetNumAll(drs, fieldStat[i].ToString(), "AvgNum");
            }
            resultTable.Rows.Add(dr);
            #endregion

        }


        /// <summary>
        /// Builds a list of the checked group fields with each name followed by ";" (e.g. "A;B;")
        /// and passes it to the filter dialog. Whatever text the dialog leaves in txtSQL becomes
        /// the filter for the next query.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            if (this.checkedListBoxControl1.CheckedItems.Count == 0 || this.checkedListBoxControl2.CheckedItems.Count == 0)
            {
                XtraMessageBox.Show("请选择分组或统计的字段！");
                return;
            }
            else
            {
                // Starts as null; C# concatenation treats null as empty, so checked fields A and B
                // give "A;B;".
                string groupFields = null;
                for (int i = 0; i < this.checkedListBoxControl1.CheckedItems.Count; i++)
                {
                    groupFields += this.checkedListBoxControl1.CheckedItems[i].ToString() + @";";
                }
                frmFilter frmf = new frmFilter(this.dt,groupFields);
                // ShowDialog blocks until the filter dialog closes, and txtSQL is read afterwards,
                // however the dialog was closed.
                frmf.ShowDialog();
                // If the text is empty, the next confirm goes back to per-value grouping.
                sqlTxt = frmf.txtSQL.Text;
            }
        }

        #region 计算
        /// <summary>
        ///  根据列名从数据表中,找到每列不相同的数据集
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="columnsName"></param>
        /// <returns></returns>
        private ArrayList GetFieldValue(DataTable dt, string columnsName)
        {
            // Replacing the list also resets what IsExit compares against.
            this.arrayFields = new ArrayList();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Values are compared as strings, so distinctness follows ToString output. Each
                // row costs one scan of the values found so far.
                if (!IsExit(dt.Rows[i][columnsName].ToString()))
                    this.arrayFields.Add(dt.Rows[i][columnsName].ToString());
            }
            return arrayFields;
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsExit(string value)
        {
            // Exact, case-sensitive string comparison against arrayFields.
            bool isExit = false;
            for (int i = 0; i < this.arrayFields.Count; i++)
            {
                if (arrayFields[i].ToString() == value)
                {
                    isExit = true;
                    return isExit;
                }
            }
            return isExit;
        }
        #endregion
        /// <summary>
        /// Closes without computing; resultTable and the grid keep whatever they last held.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 得到总和或者最大值
        /// </summary>
        /// <param name="drs"></param>
        /// <param name="fieldStat"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private double GetNumAll(DataRow[] drs, string fieldStat, string key)
        {
            // All accumulators start at 0, which every key returns when the field has no non-null
            // value.
            double totalNum = 0;
            double MaxNum = 0;
            double MinNum = 0;
            double AvgNum = 0;
            double valueInt = 0;
            int count = 0;
            // Example: values 4, DBNull and -2 give count 2, total 2, max 4, min -2 and average 1.
            for (int j = 0; j < drs.GetLength(0); j++)
            {
                if (drs[j][fieldStat] == DBNull.Value)
                    continue;
                valueInt = Convert.ToDouble(drs[j][fieldStat]);
                // The first non-null value seeds max and min, so all-negative values still give
                // the right maximum.
                if (count == 0)
                {
                    MaxNum = valueInt;
                    MinNum = valueInt;
                }
                if (valueInt > MaxNum)
                    MaxNum = valueInt;
                if (valueInt < MinNum)
                    MinNum = valueInt;
                totalNum = totalNum + valueInt;
                count++;
            }
            // With no non-null values every result stays 0. Otherwise the average is the total
            // divided by the number of non-null values.
            if (count != 0)
                AvgNum = totalNum / count;
            // The key selects one of the four results; any other key returns 0.
            if (key == "totalNum") return totalNum;
            else if (key == "MaxNum") return MaxNum;
            else if (key == "MinNum") return MinNum;
            else if (key == "AvgNum") return AvgNum;
            else return 0;
        }

        #region 设计器变量和方法
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called through Dispose(), not from the
            // finalizer path.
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFieldList));
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.checkedListBoxControl2 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(4, 21);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.Size = new System.Drawing.Size(217, 323);
            this.checkedListBoxControl1.TabIndex = 0;
            // 
            // checkedListBoxControl2
            // 
            this.checkedListBoxControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxControl2.Location = new System.Drawing.Point(4, 21);
            this.checkedListBoxControl2.Name = "checkedListBoxControl2";
            this.checkedListBoxControl2.Size = new System.Drawing.Size(231, 318);
            this.checkedListBoxControl2.TabIndex = 1;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(287, 364);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(87, 27);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "确定";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(379, 364);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(87, 27);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "取消";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(5, 357);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(115, 37);
            this.simpleButton3.TabIndex = 4;
            this.simpleButton3.Text = "过滤条件...";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkedListBoxControl1);
            this.groupControl1.Location = new System.Drawing.Point(-2, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(225, 349);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.Text = "分组字段";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.checkedListBoxControl2);
            this.groupControl2.Location = new System.Drawing.Point(230, 2);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(239, 344);
            this.groupControl2.TabIndex = 6;
            this.groupControl2.Text = "统计字段";
            // 
            // frmFieldList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 405);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFieldList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查询统计";
            this.Load += new System.EventHandler(this.frmFieldList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
