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
