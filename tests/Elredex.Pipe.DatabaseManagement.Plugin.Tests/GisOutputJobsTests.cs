using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using Xunit;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's GIS and publish-data outputs (数据库管理) of the sample SDE data, from the program's start (admin admin 1) and
    /// its default map, with the shipped output settings (SCSZ.xml: the 工程 preset chosen, the water and gas pipes, GIS
    /// data as MDB, publish data as SHP); the written files are read back.
    /// </summary>
    public class GisOutputJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gisout" + Guid.NewGuid().ToString("N"));

        public GisOutputJobsTests()
        {
            Directory.CreateDirectory(dir);
            user.Ribbon("打开默认地图");
        }

        public override void Dispose()
        {
            foreach (Form owned in Application.OpenForms.OfType<Form_XMQuery>().Cast<Form>().Concat(Application.OpenForms.OfType<Form_TFQuery>()).ToList())
                owned.Close();
            base.Dispose();
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static void Call(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { o, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Picks a project by its number in the project picker that a click opened.</summary>
        private static void PickProject(string project)
        {
            Form_XMQuery picker = Application.OpenForms.OfType<Form_XMQuery>().Single();
            Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit_Query").Text = project;
            ListView found = Field<ListView>(picker, "listView_QueryResult");
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            Call(picker, "simpleButton_Apply_Click");
            picker.Close();
        }

        /// <summary>Clicks a project output and picks the project by its number; the file dialog gets the file.</summary>
        private List<string> ByProject(string caption, string project, string file)
        {
            user.Ribbon(caption);
            using (Dialogs dialogs = new Dialogs(file, f => f.Close()))
            {
                PickProject(project);
                return dialogs.Messages;
            }
        }

        /// <summary>Clicks a selection output; the file dialog gets the file.</summary>
        private List<string> OfSelection(string caption, string file)
        {
            using (Dialogs dialogs = new Dialogs(file))
            {
                user.Ribbon(caption);
                return dialogs.Messages;
            }
        }

        /// <summary>The map's selection as a user makes it: 重复点检查 in project GC2020-001 lists the water point J4 entered
        /// twice; a double-click on its first row selects it (OBJECTID 4).</summary>
        private void SelectTheRepeatedPoint()
        {
            user.Ribbon("重复点检查");
            Form check = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frmEdgeCheck1");
            Call(check, "simpleButton_Project_Click");
            PickProject("GC2020-001");
            Field<ListView>(check, "lstvValveList").Items[0].Selected = true;
            Call(check, "lstvValveList_DoubleClick");
            check.Close();
        }

        private static int Features(string shp)
        {
            return NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(shp).Length;
        }

        /// <summary>Clicks a sheet output and types the sheet's number; the file dialog gets the file.</summary>
        private List<string> BySheet(string caption, string sheet, string file)
        {
            user.Ribbon(caption);
            Form_TFQuery picker = Application.OpenForms.OfType<Form_TFQuery>().Single();
            Field<TextBox>(picker, "textBox_TF").Text = sheet;
            using (Dialogs dialogs = new Dialogs(file, f => f.Close()))
            {
                Call(picker, "simpleButton_Clip_Click");
                picker.Close();
                return dialogs.Messages;
            }
        }

        internal static int Rows(string mdb, string table)
        {
            using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + mdb))
            {
                c.Open();
                using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("select count(*) from \"" + table + "\"", c))
                    return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void GisOutputByProject_WritesTheProjectsPipesToAnMdb()
        {
            string mdb = Path.Combine(dir, "GC2020-001.mdb");
            List<string> messages = ByProject("按工程输出GIS", "GC2020-001", mdb);
            Assert.Equal(new[] { "导出成功！" }, messages);
            Assert.Equal(6, Rows(mdb, "SSLINE_QDGX"));
            string mdb2 = Path.Combine(dir, "GC2020-002.mdb");
            messages = ByProject("按工程输出GIS", "GC2020-002", mdb2);
            Assert.Equal(new[] { "导出成功！" }, messages);
            Assert.Equal(4, Rows(mdb2, "SSLINE_QDGX"));

            // 数据库管理输出设置: the chosen GIS preset 工程 (picked again, after another) with 工程, 消防站, 道路中心线 and 兴趣点 (the
            // classes UPDATEAREA_QDGX, XFZ_QDGX, LRCL, RANP) ticked too.
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            string mdb3 = Path.Combine(dir, "GC2020-001b.mdb");
            try
            {
                OutputSettings.Save(user, "comboBoxEdit5", new[] { "图幅", "工程" }, "UPDATEAREA_QDGX", "XFZ_QDGX", "LRCL", "RANP");
                Assert.Equal(new[] { "导出成功！" }, ByProject("按工程输出GIS", "GC2020-001", mdb3));
            }
            finally { File.WriteAllBytes(settings, shipped); }
            // Each as the SDE holds it, the features that meet the project's area (y 30090-30110): both project areas, the four
            // road pieces, the point of interest 解放路公交站; no fire station is there, so none is written.
            string sde = Path.Combine(Application.StartupPath, "sde", "PipeSDE.db");
            foreach (string[] written in new[] { new[] { "UPDATEAREA_QDGX", "1, 2" }, new[] { "LRCL", "1, 2, 3, 4" }, new[] { "RANP", "1" } })
                Assert.Equal(Table(sde, "select * from \"SDE." + written[0] + "\" where OBJECTID in (" + written[1] + ")"), Table(mdb3, "select * from \"" + written[0] + "\""));
            Assert.Empty(Table(mdb3, "select name from sqlite_master where name = 'XFZ_QDGX'"));
        }

        /// <summary>The OIDs the map's layer of the class holds selected, in order.</summary>
        private int[] Selected(string layer)
        {
            ESRI.ArcGIS.Geodatabase.IEnumIDs ids = ((ESRI.ArcGIS.Carto.IFeatureSelection)Elredex.GIS.Desktop.Utility.LayerHelper
                .GetFeatureLayerFromMap(layer, user.Map.Map)).SelectionSet.IDs;
            List<int> oids = new List<int>();
            ids.Reset();
            for (int id = ids.Next(); id != -1; id = ids.Next())
                oids.Add(id);
            return oids.OrderBy(id => id).ToArray();
        }

        [Fact]
        public void GisOutputByProject_LeavesTheMapsSelectionAsItWas()
        {
            // The water point J4 selected (OBJECTID 4), then the gas project along 人民路 (x 40190-40210) output: the water
            // points J3, J6, J7 in it and the ends J2, J4 (entered twice) of the pipes that meet it.
            SelectTheRepeatedPoint();
            Assert.Equal(new[] { 4 }, Selected("SSPOINT_QDGX"));
            string mdb = Path.Combine(dir, "GC2020-002.mdb");
            Assert.Equal(new[] { "导出成功！" }, ByProject("按工程输出GIS", "GC2020-002", mdb));

            Assert.Equal(6, Rows(mdb, "SSPOINT_QDGX"));
            Assert.Equal(new[] { 4 }, Selected("SSPOINT_QDGX"));
            Assert.Empty(Selected("SSLINE_QDGX"));
        }

        [Fact]
        public void GisOutputByProject_IntoAnExistingMdb_WritesIntoIt()
        {
            string mdb = Path.Combine(dir, "GC2020-001.mdb");
            ByProject("按工程输出GIS", "GC2020-001", mdb);
            Assert.Equal(new[] { "导出成功！" }, ByProject("按工程输出GIS", "GC2020-001", mdb));
            Assert.Equal(6, Rows(mdb, "SSLINE_QDGX"));
        }

        /// <summary>The rows of a query of a geodatabase file, each as "name=value|…" (a shape as its bytes), sorted.</summary>
        private static List<string> Table(string db, string sql)
        {
            List<string> rows = new List<string>();
            using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + db))
            {
                c.Open();
                using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand(sql, c))
                using (Mono.Data.Sqlite.SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => r.GetName(i) + "=" +
                            (r.GetValue(i) is byte[] ? BitConverter.ToString((byte[])r.GetValue(i)) : Convert.ToString(r.GetValue(i))))));
            }
            return rows.OrderBy(row => row, StringComparer.Ordinal).ToList();
        }

        [Fact]
        public void PublishOutputBySheet_WritesEachPipeClassOfTheSheetOnce()
        {
            BySheet("按图幅输出GIS", "30.00-40.00", Path.Combine(dir, "sheet1.mdb"));
            string shp = Path.Combine(dir, "sheet2.shp");
            // the sheet x 40250-40500, y 30000-30250: the water lines J3-J4 (from x 40197), J4-J5
            List<string> messages = BySheet("按图幅输出发布数据", "30.00-40.25", shp);
            Assert.Equal(new[] { "数据导出完成!" }, messages);
            Assert.Equal(new[] { "SSLINE.shp", "SSPOINT.shp", "TRLINE.shp", "TRPOINT.shp" }, Directory.GetFiles(shp, "*.shp").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(2, Features(Path.Combine(shp, "SSLINE.shp")));
        }

        [Fact]
        public void PublishOutput_RunsTheChosenPresetsOutput()
        {
            // the preset 工程 chosen: 按工程输出发布数据, here of the gas project along 人民路, into a folder named with "_"
            string shp = Path.Combine(dir, "fb_gc", "GC2020-002.shp");
            List<string> messages = ByProject("发布数据输出", "GC2020-002", shp);
            Assert.Equal(new[] { "数据导出完成!" }, messages);
            Assert.Equal(4, Features(Path.Combine(shp, "SSLINE.shp")));
            Assert.Equal(5, Features(Path.Combine(shp, "TRLINE.shp")));
        }

        [Fact]
        public void PublishOutputByProject_LeavesTheMapsSelectionAsItWas()
        {
            SelectTheRepeatedPoint();
            string shp = Path.Combine(dir, "GC2020-002.shp");
            Assert.Equal(new[] { "数据导出完成!" }, ByProject("发布数据输出", "GC2020-002", shp));

            Assert.Equal(4, Features(Path.Combine(shp, "SSLINE.shp")));
            Assert.Equal(new[] { 4 }, Selected("SSPOINT_QDGX"));
            Assert.Empty(Selected("SSLINE_QDGX"));
        }

        [Fact]
        public void GisOutputOfADrawnArea_WritesThePipesItMeets()
        {
            string mdb = Path.Combine(dir, "area.mdb");
            user.Ribbon("自定义输出GIS");
            user.ShowMap();
            using (Dialogs dialogs = new Dialogs(mdb))
            {
                // the east end of 解放路: the water lines J3-J4, J4-J5
                user.Polygon(40250, 29990, 40420, 29990, 40420, 30150, 40250, 30150);
                Assert.Equal(new[] { "导出成功！" }, dialogs.Messages);
            }
            Assert.Equal(2, Rows(mdb, "SSLINE_QDGX"));
        }

        [Fact]
        public void PublishOutputOfADrawnArea_WritesThePipesItMeets()
        {
            string shp = Path.Combine(dir, "area.shp");
            user.Ribbon("自定义输出发布数据");
            user.ShowMap();
            using (Dialogs dialogs = new Dialogs(shp))
            {
                user.Polygon(40250, 29990, 40420, 29990, 40420, 30150, 40250, 30150);
                Assert.Equal(new[] { "数据导出完成!" }, dialogs.Messages);
            }
            Assert.Equal(2, Features(Path.Combine(shp, "SSLINE.shp")));
        }

        [Fact]
        public void GisOutputOfTheSelection_WritesTheSelectedPointAndItsLines()
        {
            SelectTheRepeatedPoint();
            string mdb = Path.Combine(dir, "selection.mdb");
            Assert.Equal(new[] { "导出成功！" }, OfSelection("选择集输出GIS", mdb));
            Assert.Equal(1, Rows(mdb, "SSPOINT_QDGX"));
            Assert.Equal(2, Rows(mdb, "SSLINE_QDGX"));
        }

        [Fact]
        public void PublishOutputOfTheSelection_WritesTheSelectedPointAndItsLines()
        {
            SelectTheRepeatedPoint();
            string shp = Path.Combine(dir, "selection.shp");
            Assert.Equal(new[] { "数据导出完成!" }, OfSelection("选择集输出发布数据", shp));
            Assert.Equal(new[] { "SSLINE.shp", "SSPOINT.shp" }, Directory.GetFiles(shp, "*.shp").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(1, Features(Path.Combine(shp, "SSPOINT.shp")));
            Assert.Equal(2, Features(Path.Combine(shp, "SSLINE.shp")));
        }
    }
}
