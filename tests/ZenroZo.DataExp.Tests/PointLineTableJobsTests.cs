using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Mono.Data.Sqlite;
using Xunit;

namespace ZenroZo.DataExp.Tests
{
    /// <summary>
    /// 010's 点线表 outputs (数据输出 page) from the program's start (admin admin 1) on the default map of the sample SDE
    /// data: the sample's water and gas layers ticked in the layer dialog (or its default, every layer), the area chosen as
    /// a user does, and the written 点线表 (.mdb, the check_pipelayerconver / check_pipefieldconver tables and columns) read back.
    /// </summary>
    public class PointLineTableJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string file = Path.Combine(Path.GetTempPath(), "pl" + Guid.NewGuid().ToString("N") + ".mdb");

        public PointLineTableJobsTests()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public override void Dispose()
        {
            ComExpClass.m_CheckLayer.Clear();
            base.Dispose();
            File.Delete(file);
        }

        /// <summary>Clicks the command; its layer dialog gets the sample's water and gas layers and the project areas (UPDATEAREA_QDGX)
        /// ticked (or, asDefault, keeps its default: every layer; or those whose node name ticked takes); the save dialog the file.</summary>
        private List<string> Run(string caption, Action started = null, bool asDefault = false, Func<string, bool> ticked = null)
        {
            using (Dialogs dialogs = new Dialogs(file, f =>
            {
                TreeView tree = (TreeView)f.GetType().GetField("treeView1", Any).GetValue(f);
                foreach (TreeNode layer in tree.Nodes[0].Nodes)
                    layer.Checked = asDefault ? layer.Checked : ticked != null ? ticked(layer.Name) : layer.Name.StartsWith("SS") || layer.Name.StartsWith("TR") || layer.Name == "UPDATEAREA_QDGX";
                f.GetType().GetMethod("simpleButton1_Click").Invoke(f, new object[] { f, EventArgs.Empty });
                f.DialogResult = DialogResult.OK;
            }))
            {
                user.Ribbon(caption);
                if (started != null) started();
                return dialogs.Messages;
            }
        }

        private string[] Rows(string sql)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b["Data Source"] = file;
            List<string> rows = new List<string>();
            using (SqliteConnection c = new SqliteConnection(b.ConnectionString))
            {
                c.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, c))
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i)))));
            }
            return rows.ToArray();
        }

        private string[] Counts()
        {
            return new[] { "JSPOINT", "JSLINE", "RQPOINT", "RQLINE" }.Select(t => Rows("select count(*) from " + t)[0]).ToArray();
        }

        [Fact]
        public void ExtentOutput_WithTheDialogsDefault_WritesEveryClassInView()
        {
            // The dialog's default: every layer of the default map ticked, the empty pipe kinds among them.
            Assert.Equal(new[] { "成功导出!" }, Run("当前范围输出点线表", null, true));

            // The whole sample is in view: its 8 water points (J4 entered twice), 7 lines, 10 gas points, 8 lines.
            Assert.Equal(new[] { "8", "7", "10", "8" }, Counts());
            Assert.Contains("J2|J3|球墨铸铁|300|1.5|1.5", Rows("select 起始点号, 终止点号, 材质, 管径, 起点埋深, 终点埋深 from JSLINE"));
            Assert.Contains("J3|三通|30098|40197", Rows("select 管点编号, 特征, X坐标, Y坐标 from JSPOINT"));
            // The project areas, the update-area layer, with their outlines' corners.
            Assert.Equal(new[] { "GC2020-002|40190,30000,40190,30310,40210,30310,40210,30000" }, Rows("select Area_No, XY坐标 from AREA where Area_No = 'GC2020-002'"));
            // The rain pipes (4 points, 3 lines), both project areas, the fire stations, roads and points of interest as they are.
            Assert.Equal(new[] { "4", "3", "2", "2", "4", "3" }, new[] { "YSPOINT", "YSLINE", "AREA", "XFZ", "LRCL", "RANP" }.Select(t => Rows("select count(*) from " + t)[0]).ToArray());
            Assert.Contains("Y3|Y2|混凝土|400|1.6|1.4", Rows("select 起始点号, 终止点号, 材质, 管径, 起点埋深, 终点埋深 from YSLINE"));
            Assert.Contains("Y4|预留口|30040|40080", Rows("select 管点编号, 特征, X坐标, Y坐标 from YSPOINT"));
        }

        [Fact]
        public void FullOutput_WritesTheWholeSample()
        {
            Assert.Equal(new[] { "成功导出!" }, Run("全库输出点线表"));

            Assert.Equal(new[] { "8", "7", "10", "8" }, Counts());
        }

        [Fact]
        public void ProjectOutput_WritesTheProjectsPipesAndTheEndsOfItsLines()
        {
            List<string> messages = Run("工程范围输出点线表", () =>
            {
                Form_XMQuery picker = Application.OpenForms.OfType<Form_XMQuery>().Single();
                ((DevExpress.XtraEditors.TextEdit)picker.GetType().GetField("textEdit_Query", Any).GetValue(picker)).Text = "GC2020-002";
                ListView found = (ListView)picker.GetType().GetField("listView_QueryResult", Any).GetValue(picker);
                found.Items[0].Selected = true;
                found.Items[0].Focused = true;
                picker.GetType().GetMethod("simpleButton_Apply_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
                picker.Close();
            });

            Assert.Equal(new[] { "成功导出!" }, messages);
            // GC2020-002's outline (X 40190..40210, Y 30000..30310): the gas main Q6-Q3-Q7-Q8 and the lines meeting it at
            // Q3, and the water lines at J3 and its branch J3-J6-J7 in it; with the points at their ends (J4 entered twice).
            Assert.Equal(new[] { "J2|J3", "J3|J4", "J3|J6", "J6|J7" }, Rows("select 起始点号, 终止点号 from JSLINE order by 1, 2"));
            Assert.Equal(new[] { "J2", "J3", "J4", "J4", "J6", "J7" }, Rows("select 管点编号 from JSPOINT order by 1"));
            Assert.Equal(new[] { "6", "5" }, Counts().Skip(2).ToArray());
        }

        [Fact]
        public void RangeOutput_WritesThePipesInTheDrawnPolygon()
        {
            List<string> messages = Run("自定义范围输出点线表", () => user.Polygon(39990, 30050, 40150, 30050, 40150, 30150, 39990, 30150));

            Assert.Equal(new[] { "成功导出!" }, messages);
            // J1-J2 (entered twice) and Q1-Q2 inside, J2-J3 and Q2-Q3 leaving it, with their points J3 and Q3 outside.
            Assert.Equal(new[] { "J1|J2", "J1|J2", "J2|J3" }, Rows("select 起始点号, 终止点号 from JSLINE order by 1, 2"));
            Assert.Equal(new[] { "Q1", "Q2", "Q3" }, Rows("select 管点编号 from RQPOINT order by 1"));
        }

        [Fact]
        public void RangeOutput_OfTheWaterLinesAlone_WritesEachOfTheirEndPointsOnce()
        {
            List<string> messages = Run("自定义范围输出点线表", () => user.Polygon(39990, 30050, 40150, 30050, 40150, 30150, 39990, 30150),
                ticked: name => name == "SSLINE_QDGX");

            Assert.Equal(new[] { "成功导出!" }, messages);
            // J1-J2 (entered twice) and J2-J3 share the points J1 and J2.
            Assert.Equal(new[] { "J1", "J2", "J3" }, Rows("select 管点编号 from JSPOINT order by 1"));
        }
    }
}
