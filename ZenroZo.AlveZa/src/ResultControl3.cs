/*
 * Shows statistical query results either as a tree of per-layer tables beside a grid, or as one
 * result table that can be switched to a bar chart. RefreshReturnResult is the entry point. A
 * Hashtable input is turned into tree nodes whose Tag holds a DataTable built from each layer's
 * rows, and selecting a child node binds that table to the grid. A DataTable input is bound to the
 * grid directly; for "图幅统计" tables, columns whose total is zero are dropped first. The chart
 * toggle builds TeeChart bar series from whatever table the grid currently shows. Button captions
 * double as mode flags: the print button prints the grid or saves the chart as JPEG depending on
 * which caption the chart toggle left on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using Steema.TeeChart.Styles;
using DevExpress.XtraGrid.Columns;
namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 统计查询结果显示窗体
    /// </summary>
    public partial class ResultControl3 : UserControl
    {
        /// <summary>
        /// Set only when RefreshReturnResult receives a DataTable, and it refers to the caller's
        /// own table object. In the "图幅统计" case the zero-total columns are removed from this same
        /// object, so the caller sees that change too.
        /// </summary>
        public DataTable m_dbResultTable;

        public ResultControl3()
        {
            m_pMapControl = null;
            this.components = null;
            InitializeComponent();
        }

 
        /// <summary>
        /// 生成初始化列初始DataTable
        /// </summary>
        /// <param name="pLayer"></param>
        /// <returns></returns>
        private DataTable initTable(IFeatureLayer pLayer)
        {
            // Builds an empty table with one column per attribute field, ready to be filled row by
            // row from the layer's IRow objects in RefreshReturnResult.
            DataTable m_dbTable = new DataTable("table");
            DataColumn m_dbColumn = null;
            IFields vFields = pLayer.FeatureClass.Fields;
            for (int i = 0; i < vFields.FieldCount; i++)
            {
                IField vField = vFields.get_Field(i);
                // Blob and geometry fields cannot be shown as grid text, so they get no column.
                if (vField.Type != esriFieldType.esriFieldTypeBlob && vField.Type != esriFieldType.esriFieldTypeGeometry)
                {
                    // The upper-cased name is tested, so any field containing "shape" in any case
                    // is skipped, for example "Shape_Length".
                    if (vField.Name.ToUpper().IndexOf("SHAPE") >= 0)
                        continue;
 
                    m_dbColumn = new DataColumn();
                    m_dbColumn.ColumnName = vField.Name;
                    m_dbColumn.Caption = vField.AliasName;
                    // Every column is a string column whatever the source field type; the grid and
                    // chart receive text values from these tables.
                    m_dbColumn.DataType = Type.GetType("System.String");
                    m_dbTable.Columns.Add(m_dbColumn);
                }
            }
            return m_dbTable;
        }
        /// <summary>
        /// 最终刷新返回的结果集合
        /// </summary>
        /// <param name="objResult"></param>
        public void RefreshReturnResult(object objResult)
        {

            this.gridView2.OptionsView.ShowGroupPanel = false;


           

            // A chart left open by an earlier result is hidden first, and the captions are reset,
            // so the print button goes back to printing the grid and the chart button goes back to
            // offering the chart.
            if (tChart1.Visible)
            {
                tChart1.Visible = false;
                this.gridControl2.Visible = true;
                this.barButtonItem9.Caption = "统计图表";
                this.barButtonPrint.Caption = "打印";
               
            }

            // Any input other than a Hashtable or a DataTable, including null, changes nothing
            // beyond the chart reset above.
            if (objResult is Hashtable)
            {
                // The chart and chart-settings buttons are disabled in tree mode. The chart code
                // needs a single table in the grid, not a tree of per-layer tables.
                this.barButtonItem9.Enabled = false;
                this.barButtonItem10.Enabled = false;
                this.gridControl2.DataSource = null;
                this.gridControl2.MainView = gridView2;
                this.gridView2.Columns.Clear();
                treeView1.Visible = true;
                treeView1.Nodes.Clear();
                // Lets the cleared tree and grid repaint before the possibly long loop that builds
                // the new nodes.
                Application.DoEvents();
                Hashtable pHash = objResult as Hashtable;
                IDictionaryEnumerator pEnum = pHash.GetEnumerator();
                pEnum.Reset();
                // Expected shape: string key → Hashtable of IFeatureLayer → ArrayList of IRow.
                // Each outer key becomes a top-level node, even when none of its layers yield a
                // child node.
                while (pEnum.MoveNext())
                {
                    string vKeyName = pEnum.Key as string;
                    TreeNode vNode = new TreeNode();
                    vNode.Text = vKeyName;
                    vNode.ImageIndex = 10;
                    treeView1.Nodes.Add(vNode);
                    // Outer values that are not Hashtables leave their top-level node with no
                    // children.
                    if (pEnum.Value is Hashtable)
                    {
                        System.Collections.Hashtable vValue = pEnum.Value as Hashtable;
                        IDictionaryEnumerator vKeyEnum = vValue.GetEnumerator();
                        vKeyEnum.Reset();
                        while (vKeyEnum.MoveNext())
                        {
                            IFeatureLayer pLayer = vKeyEnum.Key as IFeatureLayer;
                            // Only layers whose name contains "管线" or "管点", and not "规划", are
                            // listed. The two branches build their tables in the same way.
                            if (pLayer.Name.IndexOf("管线") >= 0 && pLayer.Name.IndexOf("规划") < 0)
                            {
                                if (vKeyEnum.Value is System.Collections.ArrayList)
                                {
                                    System.Collections.ArrayList vArryRows = vKeyEnum.Value as System.Collections.ArrayList;
                                    // The table columns come from the layer's fields, so each
                                    // column name is looked up in the row's own fields by name.
                                    DataTable pTable = initTable(pLayer);
                                    object fieldValue = new object();
                                    for (int j = 0; j < vArryRows.Count; j++)
                                    {
                                        IRow vRow = vArryRows[j] as IRow;
 
                                        DataRow vNewRow = pTable.NewRow();
 
                                        for (int n = 0; n < pTable.Columns.Count; n++)
                                        {
                                            string sColumn = pTable.Columns[n].ColumnName;
                                            // IndexOf > 0 matches the term only after the first
                                            // character. For example, "起点埋深" is rounded, but a
                                            // name that starts with "埋深" goes through the plain
                                            // copy branch.
                                            if (sColumn.IndexOf("埋深") > 0 || sColumn.IndexOf("高程") > 0)
                                            {
                                                fieldValue = new object();
                                                fieldValue = vRow.get_Value(vRow.Fields.FindField(sColumn));
                                                // Null and DBNull stay empty. Other values are
                                                // rounded to two decimals, so 3.14159 is stored as
                                                // 3.14.
                                                if (fieldValue != null && !(fieldValue is DBNull))
                                                {
                                                    double value = Convert.ToDouble(fieldValue);
                                                    vNewRow[sColumn] = Math.Round(value, 2);
                                                }
                                                else
                                                    vNewRow[sColumn] = DBNull.Value;
                                            }
                                            else
                                                vNewRow[sColumn] = vRow.get_Value(vRow.Fields.FindField(sColumn));
                                        }
                                        pTable.Rows.Add(vNewRow);
                                    }
                                    // Layers that produce no rows get no child node.
                                    if (pTable.Rows.Count == 0) continue;
                                    TreeNode vChildNode = new TreeNode();
                                    // The node text shows the row count, for example "name(12)".
                                    // The table stored in Tag is what treeView1_AfterSelect binds
                                    // to the grid.
                                    vChildNode.Text = pLayer.Name + "(" + pTable.Rows.Count + ")";
                                    vChildNode.Tag = pTable;
                                    vChildNode.ImageIndex = 144;
                                    vNode.Nodes.Add(vChildNode);
                                }
                            }
                            else if (pLayer.Name.IndexOf("管点") >= 0 & pLayer.Name.IndexOf("规划") < 0)
                            {
                                if (vKeyEnum.Value is System.Collections.ArrayList)
                                {
                                    System.Collections.ArrayList vArryRows = vKeyEnum.Value as System.Collections.ArrayList;
                                    DataTable pTable = initTable(pLayer);
                                    object fieldValue = new object();
                                    for (int j = 0; j < vArryRows.Count; j++)
                                    {
                                        IRow vRow = vArryRows[j] as IRow;

                                        DataRow vNewRow = pTable.NewRow();

                                        for (int n = 0; n < pTable.Columns.Count; n++)
                                        {
                                            string sColumn = pTable.Columns[n].ColumnName;
                                            // Same rounding rule as in the "管线" branch above.
                                            if (sColumn.IndexOf("埋深") > 0 || sColumn.IndexOf("高程") > 0)
                                            {
                                                fieldValue = new object();
                                                fieldValue = vRow.get_Value(vRow.Fields.FindField(sColumn));
                                                if (fieldValue != null && !(fieldValue is DBNull))
                                                {
                                                    double value = Convert.ToDouble(fieldValue);
                                                    vNewRow[sColumn] = Math.Round(value, 2);
                                                }
                                                else
                                                    vNewRow[sColumn] = DBNull.Value;
                                            }
                                            else
                                                vNewRow[sColumn] = vRow.get_Value(vRow.Fields.FindField(sColumn));
                                        }
                                        pTable.Rows.Add(vNewRow);
                                    }
                                    // Same rule as above: a layer that produces no rows gets no
                                    // child node.
                                    if (pTable.Rows.Count == 0) continue;
                                    TreeNode vChildNode = new TreeNode();
                                    vChildNode.Text = pLayer.Name + "(" + pTable.Rows.Count + ")";
                                    vChildNode.Tag = pTable;
                                    vChildNode.ImageIndex = 144;
                                    vNode.Nodes.Add(vChildNode);
                                }
                            }  
                        }
                    }

                }
                // Expands every node so the per-layer children are visible without clicking.
                this.treeView1.ExpandAll();
            }
            else if (objResult is DataTable)
            {
                // In table mode the row-based buttons are disabled and the chart buttons enabled,
                // which is the reverse of tree mode.
                this.barButtonItem7.Enabled = false;
                this.barButtonLabel.Enabled = false;
                this.barButtonItem8.Enabled = false;
                this.barButtonItem9.Enabled = true;
                this.barButtonItem10.Enabled = true;
                this.treeView1.Visible = false;
                m_dbResultTable = objResult as DataTable;
                this.gridControl2.DataSource = null;
                if (m_dbResultTable != null)
                {
                    // "图幅统计" tables use the banded view, which has the band header.
                    if (m_dbResultTable.TableName == "图幅统计")
                    {
                        this.gridControl2.MainView = bandedGridView1;
                        this.gridView2.Columns.Clear();
                        gridBand1.RowCount = 2;

                        ArrayList vArryRemoveCol = new ArrayList();
                        for (int m = 0; m < m_dbResultTable.Columns.Count; m++)
                        {
                            if (m_dbResultTable.Columns[m].ColumnName == "图幅号") continue;
                            double dblResult = 0;
                            for (int n = 0; n < m_dbResultTable.Rows.Count; n++)
                            {
                                DataRow row = m_dbResultTable.Rows[n];
                                if (row[m] is DBNull) continue;
                                else dblResult += Convert.ToDouble(row[m]);
                            }
                            // A column that sums to zero is dropped. For example, the values 0,
                            // DBNull and 0 give 0, so that column is removed.
                            if (dblResult == 0)
                            {
                                vArryRemoveCol.Add(m_dbResultTable.Columns[m].ColumnName);
                            }
                        }
                        // Removal waits until the scan is done, because removing columns inside
                        // the index loop would shift later column positions.
                        for (int m = 0; m < vArryRemoveCol.Count; m++)
                        {
                            m_dbResultTable.Columns.Remove(vArryRemoveCol[m].ToString());
                        }
                        vArryRemoveCol.Clear();
                        gridControl2.DataSource = m_dbResultTable; 
                    }
                    else
                    {
                        // Any other table name is shown in the plain grid view, with columns
                        // rebuilt from the table.
                        this.gridControl2.MainView = gridView2;
                        this.gridView2.Columns.Clear();
                        gridControl2.DataSource = m_dbResultTable;
                    }
                  
                }
                // Runs for both table branches, after the data source has been replaced.
                gridControl2.RefreshDataSource();

            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only child nodes carry a DataTable in Tag. A click on a top-level node, or on the
            // area outside a child, clears the grid instead.
            if (e.Node != null & e.Node.Parent != null)
            {
                DataTable pTable = e.Node.Tag as DataTable;
                gridControl2.DataSource = null;
                // Columns are cleared before rebinding so the view builds its columns from the
                // newly selected table instead of keeping the previous layer's fields.
                this.gridView2.Columns.Clear();
                gridControl2.DataSource = pTable;
                gridControl2.RefreshDataSource();
            }
            else
            {
                gridControl2.DataSource = null;
                this.gridView2.Columns.Clear();
            }
        }

        private void gridControl2_DoubleClick(object sender, EventArgs e)
        {

            // A double-click on the grid runs the same handler as the 定位闪烁 toolbar button, passing
            // null event arguments.
            barButtonItem7_ItemClick(this, null);           
  
        }

        private void barButtonExportExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does nothing when the grid has no data source.
            if (gridControl2.DataSource != null)
            {
                SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.Filter = "EXCEL报表文件(*.xls)|*.xls";
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    gridControl2.ExportToXls(saveDlg.FileName);
                }
            }
        }

        private void barButtonPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The caption acts as a mode flag. It reads "打印" while the grid is shown and "输出图片"
            // while the chart is shown, as set by barButtonItem9_ItemClick and
            // RefreshReturnResult.
            if (this.barButtonPrint.Caption == "打印")
            {
                gridControl2.Print();
            }
            else if (this.barButtonPrint.Caption == "输出图片")
            {
                SaveFileDialog saveDlg = new SaveFileDialog();
                saveDlg.Filter = "保存为JPG图片(*.jpg) | *.jpg";
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    Steema.TeeChart.Export.JPEGFormat.SaveToFile(this.tChart1.Chart, saveDlg.FileName);
                }
            }
        }

        private void barButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The caption toggles between the two views. "统计图表" builds and shows the chart,
                // and "统计数据" returns to the grid.
                if (barButtonItem9.Caption == "统计图表")
                {
                    this.barButtonPrint.Caption = "输出图片";
                    tChart1.Visible = true;
                    // The chart lies under the split container that fills the control (added before it).
                    tChart1.BringToFront();
                    this.gridControl2.Visible = false;
                    this.tChart1.Legend.CheckBoxes = true;
                    this.tChart1.Text = "综合管线统计图表";
                    // If the grid has no data source, pTable is null and Copy throws. The catch
                    // below shows that error in a message box.
                    DataTable pTable = gridControl2.DataSource as DataTable;
                    // The copy is taken before any change, so the grid can later show the full
                    // table while the chart uses the trimmed one.
                    DataTable vTable = pTable.Copy();

                    // "区域统计" tables get three fixed series. Only the first row whose first cell is
                    // "合计" is removed, so the totals row is not drawn as a bar.
                    if (pTable.TableName == "区域统计")
                    {
                        for (int i = 0; i < pTable.Rows.Count; i++)
                        {
                            DataRow row = pTable.Rows[i];
                            if (row[0].ToString() == "合计")
                            {
                                pTable.Rows.Remove(row);
                                break;
                            }
                        }
                        // Old series are removed so that repeated toggles do not stack up
                        // duplicate bars.
                        this.tChart1.Series.Clear();


                        Bar lengthBar = new Bar();
                        lengthBar.ColorEach = false;
                        lengthBar.Color = Color.Blue;
                        lengthBar.Title = "管线总长度";
                        this.tChart1.Series.Add(lengthBar);
                        lengthBar.DataSource = pTable;
                        // All three area series share the "管线" column as category labels; the
                        // table must contain "管线总长度(米)", "管线段数(条)" and "管点总数(个)" columns.
                        lengthBar.LabelMember = "管线";
                        lengthBar.YValues.DataMember = "管线总长度(米)";
                        lengthBar.Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value;
                        
                        Bar countBar = new Bar();
                        countBar.ColorEach = false;
                        countBar.Color = Color.Red;
                        countBar.Title = "数量";
                        this.tChart1.Series.Add(countBar);
                        countBar.DataSource = pTable;
                        countBar.LabelMember = "管线";
                        countBar.YValues.DataMember = "管线段数(条)";
                        countBar.Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value;
                        
                        Bar pointCountBar = new Bar();
                        pointCountBar.ColorEach = false;
                        pointCountBar.Color = Color.Green;
                        pointCountBar.Title = "管点总数";
                        this.tChart1.Series.Add(pointCountBar);
                        pointCountBar.DataSource = pTable;
                        pointCountBar.LabelMember = "管线";
                        pointCountBar.YValues.DataMember = "管点总数(个)";
                        pointCountBar.Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value;

                    }
                    else if (pTable.TableName == "图幅统计")
                    {
                        // Builds one bar series per column except "图幅号", which is used for the
                        // labels. With columns 图幅号, A and B, this gives two series, A and B.
                        this.tChart1.Series.Clear();
                        ArrayList vArry = new ArrayList();
                        for (int m = 0; m < pTable.Columns.Count; m++)
                        {
                            if (pTable.Columns[m].ColumnName != "图幅号")
                            {
                                vArry.Add(pTable.Columns[m].ColumnName);
                            }
                        }
                        for (int m = 0; m < vArry.Count; m++)
                        {
                            Bar vBar = new Bar();
                            vBar.ColorEach = false;
                            vBar.Title =vArry[m].ToString();
                            this.tChart1.Series.Add(vBar);
                            vBar.DataSource = pTable;
                            vBar.LabelMember = "图幅号";
                            vBar.YValues.DataMember = vArry[m].ToString();
                            vBar.Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value;
                        }
                    }
                    else
                    {
                        // Any other table name gives one series, labelled from the first column,
                        // with its heights read from a column named "记录总数", which the table must
                        // contain.
                        this.tChart1.Series.Clear();
                        ArrayList vArry = new ArrayList();
                        Bar vBar = new Bar();
                        vBar.ColorEach = false;
                        vBar.Title = pTable.Columns[0].ColumnName;
                        this.tChart1.Series.Add(vBar);
                        vBar.DataSource = pTable;
                        vBar.LabelMember = pTable.Columns[0].ColumnName;
                        // If "记录总数" is missing, the failure is reported through the catch block
                        // below.
                        vBar.YValues.DataMember = "记录总数";
                        vBar.Marks.Style = Steema.TeeChart.Styles.MarksStyles.Value;
                    }
                    // The caption change switches the next click of this button into the
                    // grid-restore branch.
                    this.barButtonItem9.Caption = "统计数据";
                    bandedGridView1.Columns.Clear();
                    // The grid is rebound to the untouched copy, so the "合计" row still appears
                    // when the user returns to the data. The chart stays bound to pTable.
                    this.gridControl2.DataSource = vTable;
                   
                    this.gridControl2.RefreshDataSource();
                }
                else if (barButtonItem9.Caption == "统计数据")
                {
                    // Only the visibility and the captions change. The grid already holds the copy
                    // bound when the chart was built.
                    this.tChart1.Visible = false;
                    this.gridControl2.Visible = true;
                    barButtonItem9.Caption = "统计图表";
                    this.barButtonPrint.Caption = "打印";
                }

            }
            catch (System.Exception ex)
            {
                // Any failure while building the chart is shown to the user instead of
                // propagating. The display may then be left half switched.
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens TeeChart's built-in editor on the chart, so the user can change series and
            // styling at run time.
            this.tChart1.ShowEditor();
        }
 
     

    
    }
}
