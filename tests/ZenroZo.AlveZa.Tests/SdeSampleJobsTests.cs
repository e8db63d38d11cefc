using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elredex.Pipe.PipeCheck;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.AlveZa.Tests
{
    /// <summary>
    /// 014's queries on the shipped sample SDE data, from the program's own start (README: admin admin 1): the default
    /// map opened, the query tool picked on the ribbon and dragged on the map as a user does.
    /// </summary>
    public class SdeSampleJobsTests : StartedProgram
    {
        private readonly List<KeyValuePair<string, Control>> results = new List<KeyValuePair<string, Control>>();

        public SdeSampleJobsTests()
        {
            // Where the query's result goes (the program itself shows it nowhere: nothing subscribes to it).
            SQLStatics.ReturnResult += OnResult;
        }

        public override void Dispose()
        {
            SQLStatics.ReturnResult -= OnResult;
            base.Dispose();
        }

        private void OnResult(string name, Control control)
        {
            results.Add(new KeyValuePair<string, Control>(name, control));
        }

        [Fact]
        public void RectangleQuery_ListsThePipesInsideTheRectangle()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("矩形查询");

            // Round 解放路's first joints J2/Q2/Y2 (x 40100): the water lines J1-J2 (twice), J2-J3, the gas lines Q1-Q2, Q2-Q3
            // and the rain lines meeting at Y2.
            user.Drag(40060, 30140, 40140, 30060);

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("矩形选择查询", result.Key);
            TreeView tree = (TreeView)typeof(ResultControl3).GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(result.Value);
            Assert.Equal(new[] { "给水", "燃气", "雨水" }.OrderBy(t => t), tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
            Dictionary<string, string[]> lines = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToDictionary(
                n => n.Text, n => ((DataTable)n.Tag).Rows.Cast<DataRow>().Select(r => r["起点点号"] + "-" + r["终点点号"]).OrderBy(s => s).ToArray());
            Assert.Equal(new[] { "J1-J2", "J1-J2", "J2-J3" }, lines["给水管线(3)"]);
            Assert.Equal(new[] { "Q1-Q2", "Q2-Q3" }, lines["燃气管线(2)"]);
            Assert.Equal(new[] { "Y1-Y2", "Y3-Y2", "Y4-Y2" }, lines["雨水管线(3)"]);
        }

        [Fact]
        public void FullExtentStatistics_CountsAndMeasuresEveryPipeKind()
        {
            user.Ribbon("打开默认地图");
            user.Ribbon("全范围统计");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("全范围统计", result.Key);
            Func<string, object> field = name => typeof(ResultControl3).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(result.Value);
            DataTable table = (DataTable)((DevExpress.XtraGrid.GridControl)field("gridControl2")).DataSource;
            // The sample's water (饮用水), rain (雨水) and gas (天然气) pipes; lengths computed from their shapes (J1-J2 counted twice).
            Assert.Equal(new[] { "饮用水（上水） 7 672.00 8", "雨水 3 235.71 4", "天然气 8 719.50 10", "合计 18 1627.21 22" },
                table.Rows.Cast<DataRow>().Select(r => r["管线"] + " " + r["管线段数(条)"] + " " + r["管线总长度(米)"] + " " + r["管点总数(个)"]));

            // 统计图表: the bars of length, segments and points of each kind.
            ((DevExpress.XtraBars.BarButtonItem)field("barButtonItem9")).PerformClick();
            Steema.TeeChart.TChart chart = (Steema.TeeChart.TChart)field("tChart1");
            Assert.Equal(new[] { "672 235.71 719.5", "7 3 8", "8 4 10" }, chart.Series.Select(b => string.Join(" ", b.Points().Select(p => p.Value))));
            // and on top where it lies
            Assert.Same(chart, chart.Parent.GetChildAtPoint(new System.Drawing.Point(chart.Left + chart.Width / 2, chart.Top + chart.Height / 2)));
        }

        /// <summary>The rows of a statistics result: kind, segments, length (from SHAPE.LEN), points.</summary>
        private static string[] Rows(Control result)
        {
            DataTable table = (DataTable)((DevExpress.XtraGrid.GridControl)typeof(ResultControl3).GetField("gridControl2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(result)).DataSource;
            return table.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2] + " " + r[3]).ToArray();
        }

        [Fact]
        public void PolygonStatistics_MeasuresThePipesTheDrawnPolygonMeets()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("多边形统计");

            // Round 解放路's west part: the water lines J1-J2 (twice, 90 m) and J2-J3 (97 m), the gas lines Q1-Q2 (90 m) and Q2-Q3 (103 m), the rain lines (235.7 m).
            user.Polygon(40000, 30000, 40150, 30000, 40150, 30150, 40000, 30150);

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("区域统计", result.Key);
            Assert.Equal(new[] { "给水 3 277.000 2", "燃气 2 193.000 2", "雨水 3 235.714 3", "合计 8 705.71 7" }, Rows(result.Value));
        }

        [Fact]
        public void PolygonElementStatistics_CountsTheChosenPointLayersByFeatureCode()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("多边形要素统计");
            // Round 解放路's west part: the water points J1, J2 (a valve), the gas points Q1, Q2, the rain points Y1, Y2
            // (inspection wells) and Y4 (a gully).
            user.Polygon(40000, 30000, 40150, 30000, 40150, 30150, 40000, 30150);

            // the point layers offered (layerlist ISYSBM), all ticked
            frmSelectLayer chooser = form.OwnedForms.OfType<frmSelectLayer>().Single();
            CheckedListBox offered = Field<CheckedListBox>(chooser, "checkedListBoxControl1");
            Assert.Equal(new[] { "燃气管点", "给水管点", "雨水管点" }, offered.CheckedItems.Cast<object>().Select(i => i.ToString()).OrderBy(t => t).ToArray());
            Call(chooser, "simpleButton1_Click");

            // each layer's points by what their 要素代码 names (COMPARISON)
            frmYSStatic shown = form.OwnedForms.OfType<frmYSStatic>().Single();
            DataTable table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(shown, "gridControl1").DataSource;
            Assert.Equal(new[] { "燃气管点 燃气管点 2", "给水管点 给水管点 1", "给水管点 阀门 1", "雨水管点 检查井 2", "雨水管点 雨水篦 1" },
                table.Rows.Cast<DataRow>().Select(r => r["图层"] + " " + r["附属设施"] + " " + r["数量(个)"]).OrderBy(t => t).ToArray());
        }

        // The road picker's and result panel's members (Form_UnitQuery is a road picker).
        private static Type Declaring(object form)
        {
            return form is DCIWindows.Form_RoadQuery ? typeof(DCIWindows.Form_RoadQuery) : form is ResultControl3 ? typeof(ResultControl3) : form.GetType();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)Declaring(form).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>A dialog's button or list handler, as its click calls it.</summary>
        private static void Call(Form form, string handler, EventArgs e = null)
        {
            Declaring(form).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>A click on a list's item.</summary>
        private static MouseEventArgs At(ListViewItem item)
        {
            item.Selected = true;
            item.Focused = true;
            return new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 2, item.Bounds.Y + 2, 0);
        }

        private T Opened<T>(string item) where T : Form
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon(item);
            return form.OwnedForms.OfType<T>().Single();
        }

        [Fact]
        public void SheetStatistics_MeasuresThePipesOfTheTypedSheet()
        {
            DCIWindows.Form_TFQuery sheets = Opened<DCIWindows.Form_TFQuery>("图幅统计");
            // Sheet 30.00-40.00 (X 40000..40250, Y 30000..30250), its lines whole: the water lines west of J4 and J3-J6-J7, the
            // gas Q1-Q2-Q3-Q4 and Q6-Q3-Q7-Q8 (90 + 103 + 97 + 92 + 98 + 100 m), the rain network; the points in it: J1-J3, J6,
            // Q1-Q3, Q6, Q7 (J4/Q4 lie at X 40300, J7/Q8 at Y 30300), Y1-Y4.
            Field<TextBox>(sheets, "textBox_TF").Text = "30.00-40.00,";
            Call(sheets, "simpleButton_Clip_Click");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("图幅统计", result.Key);
            Assert.Equal(new[] { "给水 6 582.000 4", "燃气 6 580.000 5", "雨水 3 235.714 4", "合计 15 1397.71 13" }, Rows(result.Value));
        }

        [Fact]
        public void UnitStatistics_MeasuresThePipesAroundTheUnit()
        {
            Form_UnitQuery units = Opened<Form_UnitQuery>("单位统计");
            Field<DevExpress.XtraEditors.TextEdit>(units, "textEdit_Query").Text = "szls";
            Call(units, "simpleButton_Query_Click");
            ListView found = Field<ListView>(units, "listView_QueryResult");
            Assert.Equal(new[] { "市自来水公司" }, found.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Call(units, "listView_QueryResult_MouseDown", At(found.Items[0]));
            // 80 m round the unit (40050, 30150).
            Field<DevExpress.XtraEditors.TextEdit>(units, "textEdit_Radius").Text = "80";
            Call(units, "simpleButton_Apply_Click");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("单位统计", result.Key);
            Assert.Equal(new[] { "给水 3 277.000 2", "燃气 2 193.000 2", "雨水 3 235.714 2", "合计 8 705.71 6" }, Rows(result.Value));
        }

        [Fact]
        public void UnitStatistics_MeasuresAroundTheUnitOfTheDialogConfirmed()
        {
            Form_UnitQuery units = Opened<Form_UnitQuery>("单位统计");
            // a second 单位统计 dialog, left open
            user.Ribbon("单位统计");
            Field<DevExpress.XtraEditors.TextEdit>(units, "textEdit_Query").Text = "szls";
            Call(units, "simpleButton_Query_Click");
            Call(units, "listView_QueryResult_MouseDown", At(Field<ListView>(units, "listView_QueryResult").Items[0]));
            Field<DevExpress.XtraEditors.TextEdit>(units, "textEdit_Radius").Text = "80";
            Call(units, "simpleButton_Apply_Click");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal(new[] { "给水 3 277.000 2", "燃气 2 193.000 2", "雨水 3 235.714 2", "合计 8 705.71 6" }, Rows(result.Value));
        }

        [Fact]
        public void SelectionStatistics_MeasuresTheSelectedPipe()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            // 纵断面分析 selects the pipes clicked on, Ctrl held: the water pipes J3-J4 (103 m) and J3-J6 (102 m), which meet at J3.
            user.Ribbon("ZDMToolNew");
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(user.Map, new object[] { new KeyEventArgs(Keys.ControlKey | Keys.Control) });
            user.Click(40250, 30098);
            user.Click(40197, 30150);
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(user.Map, new object[] { new KeyEventArgs(Keys.ControlKey) });
            user.Ribbon("选择集统计");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("选择集统计", result.Key);
            // the kind named by the layer's class without its owner (SDE.SSLINE_QDGX)
            Assert.Equal(new[] { "给水 2 205.000 0", "合计 2 205 0" }, Rows(result.Value));
        }

        [Fact]
        public void RoadQuery_JunctionWithTheCrossingRoadQueriesRoundIt()
        {
            DCIWindows.Form_RoadQuery roads = Opened<DCIWindows.Form_RoadQuery>("道路查询");
            Field<DevExpress.XtraEditors.TextEdit>(roads, "textEdit_Query").Text = "jfl";
            Call(roads, "simpleButton_Query_Click");
            Call(roads, "listView_QueryResult_MouseDown", At(Field<ListView>(roads, "listView_QueryResult").Items[0]));
            Field<DevExpress.XtraEditors.CheckEdit>(roads, "checkEdit_JCK").Checked = true;
            // 人民路, crossing 解放路 at (40200, 30100); 确定 queries 40 m round the junction.
            Call(roads, "listView_JCK_MouseDown", At(Field<ListView>(roads, "listView_JCK").Items[0]));
            Call(roads, "simpleButton_Apply_Click");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("道路查询", result.Key);
            TreeView tree = Field<TreeView>(result.Value, "treeView1");
            Assert.Equal(new[] { "燃气管线(4)", "给水管线(3)", "雨水管线(1)" }, tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).Where(t => t.Contains("管线")).OrderBy(t => t).ToArray());
        }

        [Fact]
        public void CombinedStatistics_MeasuresEachKindPerOwner()
        {
            FormInportField query = Opened<FormInportField>("组合信息统计");
            // 统计 and the rows of the result window it shows.
            Func<string[]> run = () =>
            {
                Call(query, "simpleButton_Inquiry_Click");
                frmFieldStatic shown = Application.OpenForms.OfType<frmFieldStatic>().Single();
                DataView view = (DataView)Field<DataGridView>(shown, "grid").DataSource;
                shown.Dispose();
                return view.Cast<DataRowView>().Select(r => r[0] + " " + r[1] + " " + r[2] + " " + r[3]).ToArray();
            };
            // As it opens: by 单位名称 权属单位, 所有.
            Assert.Equal(new[] { "市排水公司 雨水 235.71 4", "市燃气公司 燃气 719.50 10", "市自来水公司 给水 672.00 8" }, run());

            // A unit picked from the list (the 权属单位 units the code list names, as 编辑单位 writes them): its pipes only.
            DevExpress.XtraEditors.ComboBoxEdit unit = Field<DevExpress.XtraEditors.ComboBoxEdit>(query, "comboBoxEdit_DWName");
            Assert.Equal(new[] { "所有", "市自来水公司", "市燃气公司", "市排水公司" }, unit.Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            unit.SelectedIndex = 2;
            Assert.Equal(new[] { "市燃气公司 燃气 719.50 10" }, run());

            // 建设日期 2021-01-01 to 2021-12-31, all units: the gas, built 2021-06-01 (the water and rain 2020-05-01); a range that
            // ends before it, the water and rain only.
            unit.SelectedIndex = 0;
            Field<CheckBox>(query, "checkBox_JS").Checked = true;
            Field<DevExpress.XtraEditors.DateEdit>(query, "dateEdit_Pre").DateTime = new DateTime(2021, 1, 1);
            Field<DevExpress.XtraEditors.DateEdit>(query, "dateEdit_Last").DateTime = new DateTime(2021, 12, 31);
            Assert.Equal(new[] { "市燃气公司 燃气 719.50 10" }, run());
            Field<DevExpress.XtraEditors.DateEdit>(query, "dateEdit_Pre").DateTime = new DateTime(2020, 1, 1);
            Field<DevExpress.XtraEditors.DateEdit>(query, "dateEdit_Last").DateTime = new DateTime(2021, 5, 31);
            Assert.Equal(new[] { "市排水公司 雨水 235.71 4", "市自来水公司 给水 672.00 8" }, run());

            // 范围 选择, a rectangle drawn on the map, with the same range: the water in it only; with 2021, the gas Q3-Q4 97,
            // Q4-Q5 90, Q9-Q10 49.5 and its points Q4, Q5, Q9, Q10.
            Field<CheckBox>(query, "checkBox_XZ").Checked = true;
            Call(query, "simpleButton_JX_Click");
            user.Drag(40250, 30050, 40395, 30400);
            Assert.Equal(new[] { "市自来水公司 给水 193.00 3" }, run());
            Field<DevExpress.XtraEditors.DateEdit>(query, "dateEdit_Pre").DateTime = new DateTime(2021, 1, 1);
            Field<DevExpress.XtraEditors.DateEdit>(query, "dateEdit_Last").DateTime = new DateTime(2021, 12, 31);
            Assert.Equal(new[] { "市燃气公司 燃气 236.50 4" }, run());
        }

        [Fact]
        public void ClearQuery_DropsTheQueriedShape()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("矩形查询");
            user.Drag(40060, 30140, 40140, 30060);
            Assert.NotNull(ZenroZo.FrameWork.Global.QueryGeometry);

            user.Ribbon("清除查询");

            Assert.Null(ZenroZo.FrameWork.Global.QueryGeometry);
        }
    }
}
