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
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's 点线表 and 专业 outputs (数据库管理 page) from the program's start (admin admin 1) on the default map of the sample
    /// SDE data, with the shipped output settings (SCSZ.xml: the selected preset 工程 and its water and gas layers; 专业 as
    /// MDB): the area picked as a user picks it, the written file read back.
    /// </summary>
    public class PointLineAndZYOutputJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string file = Path.Combine(Path.GetTempPath(), "dbm" + Guid.NewGuid().ToString("N") + ".mdb");

        public PointLineAndZYOutputJobsTests()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public override void Dispose()
        {
            foreach (Form owned in form.OwnedForms)
                owned.Close();
            base.Dispose();
            File.Delete(file);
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

        /// <summary>Clicks the command, then <paramref name="pick"/> (the area); the save dialog gets the file, message
        /// boxes are noted, the project-information form that follows a 点线表 output is closed.</summary>
        private List<string> Run(string caption, Action pick)
        {
            using (Dialogs dialogs = new Dialogs(file, f => f.Close()))
            {
                user.Ribbon(caption);
                pick();
                return dialogs.Messages;
            }
        }

        private void Project(string number)
        {
            Form_XMQuery picker = form.OwnedForms.OfType<Form_XMQuery>().Single();
            Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit_Query").Text = number;
            ListView found = Field<ListView>(picker, "listView_QueryResult");
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            Call(picker, "simpleButton_Apply_Click");
        }

        private void Sheet(string number)
        {
            Form_TFQuery picker = form.OwnedForms.OfType<Form_TFQuery>().Single();
            Field<TextBox>(picker, "textBox_TF").Text = number;
            Call(picker, "simpleButton_Clip_Click");
        }

        private string[] Rows(string sql, string db = null)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b["Data Source"] = db ?? file;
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

        [Fact]
        public void PointLineTableByProject_WritesTheProjectsWaterPipesAndTheLinesEnds()
        {
            Assert.Equal(new[] { "成功导出!" }, Run("按工程输出点线表", () => Project("GC2020-001")));

            // GC2020-001's outline (along 解放路): the water main J1-J5 (J1-J2 entered twice) and the branch J3-J6 (J6-J7 is
            // beyond it); the gas main beside it is GC2020-002's, but lies in the outline too.
            Assert.Equal(new[] { "J1|J2|300", "J1|J2|300", "J2|J3|300", "J3|J4|300", "J3|J6|200", "J4|J5|300" }, Rows("select 起始点号, 终止点号, 管径 from JSLINE order by 1, 2"));
            Assert.Equal(new[] { "J1", "J2", "J3", "J4", "J4", "J5", "J6" }, Rows("select 管点编号 from JSPOINT order by 1"));

            // 数据库管理输出设置: the chosen 点线表 preset 工程 (picked again, after another) with 工程, 消防站, 道路中心线 and 兴趣点
            // (the classes UPDATEAREA_QDGX, XFZ_QDGX, LRCL, RANP) ticked too; the project output again.
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            try
            {
                OutputSettings.Save(user, "comboBoxEdit1", new[] { "图幅", "工程" }, "UPDATEAREA_QDGX", "XFZ_QDGX", "LRCL", "RANP");
                form.OwnedForms.OfType<Form_XMQuery>().Single().Close();
                File.Delete(file);
                Assert.Equal(new[] { "成功导出!" }, Run("按工程输出点线表", () => Project("GC2020-001")));
            }
            finally { File.WriteAllBytes(settings, shipped); }
            // The features that meet the outline, as the SDE holds them, in their 点线表 tables and columns (check_pipelayerconver,
            // check_pipefieldconver): both project areas (the update area's table AREA, with their outlines' corners), the four
            // road pieces, the point of interest 解放路公交站; no fire station is there, so no table XFZ.
            Assert.Equal(new[] { "GC2020-001|2020-06-01|40000,30090,40000,30110,40400,30110,40400,30090", "GC2020-002|2021-07-01|40190,30000,40190,30310,40210,30310,40210,30000" },
                Rows("select Area_No, Sur_Date, XY坐标 from AREA order by 1"));
            Assert.Equal(new[] { "R001|解放路|p4b3a8a8b3p4", "R001|解放路|p4b3a8a8b3p4", "R002|人民路|p4b3a8a8b3p4", "R002|人民路|p4b3a8a8b3p4" },
                Rows("select ROADCODE, ROADNAME, 道路断面结构 from LRCL order by 1"));
            Assert.Equal(new[] { "解放路公交站" }, Rows("select MC from RANP"));
            Assert.Empty(Rows("select name from sqlite_master where name = 'XFZ'"));
        }

        [Fact]
        public void PointLineTableBySheet_WritesTheSheetsPipes()
        {
            Assert.Equal(new[] { "成功导出!" }, Run("按图幅输出点线表", () => Sheet("30.00-40.00")));

            // The sheet X 40000-40250, Y 30000-30250: the mains from J1/Q1 to J3/Q3 and on to J4/Q4 (x 40300), the branches
            // J3-J6-J7 (x 40197) and Q6-Q3-Q7-Q8 (x 40203) to J7/Q8 (y 30300), with the ends beyond.
            Assert.Equal(new[] { "J1|J2", "J1|J2", "J2|J3", "J3|J4", "J3|J6", "J6|J7" }, Rows("select 起始点号, 终止点号 from JSLINE order by 1, 2"));
            Assert.Equal(new[] { "Q1|Q2", "Q2|Q3", "Q3|Q4", "Q3|Q7", "Q6|Q3", "Q7|Q8" }, Rows("select 起始点号, 终止点号 from RQLINE order by 1, 2"));
        }

        [Fact]
        public void PointLineTableByPolygon_WritesThePipesInIt()
        {
            Assert.Equal(new[] { "成功导出!" }, Run("自定义输出点线表", () => user.Polygon(39990, 30050, 40150, 30050, 40150, 30150, 39990, 30150)));

            Assert.Equal(new[] { "J1|J2", "J1|J2", "J2|J3" }, Rows("select 起始点号, 终止点号 from JSLINE order by 1, 2"));
            Assert.Equal(new[] { "Q1", "Q2", "Q3" }, Rows("select 管点编号 from RQPOINT order by 1"));
        }

        [Fact]
        public void ZYOutput_OfTheSelectedPresetProject_FillsTheTemplatesClasses()
        {
            // 专业数据输出 runs the command of the selected preset, 工程: 按工程输出专业数据.
            Assert.Empty(Run("专业数据输出", () => Project("GC2020-002")));

            Assert.Equal(new[] { "Q2|Q3|管线普查|103", "Q3|Q4|管线普查|97", "Q3|Q7|管线普查|98", "Q6|Q3|管线普查|92", "Q7|Q8|管线普查|100" }, Rows("select 起点编号, 终点编号, 数据来源, 管长 from RQ_LINE order by 1, 2"));
            Assert.Equal(new[] { "5", "6", "4", "6" }, new[] { "RQ_LINE", "RQ_POINT", "JS_LINE", "JS_POINT" }.Select(t => Rows("select count(*) from " + t)[0]));
            Assert.Contains("Q3|四通|管线普查", Rows("select 管点编号, 特征, 数据来源 from RQ_POINT"));

            // Again into the same file: the replace question answered yes, the file is made anew with the same rows.
            form.OwnedForms.OfType<Form_XMQuery>().Single().Close();
            Assert.Equal(new[] { Path.GetFileNameWithoutExtension(file) + "数据文件已经存在，是否替换？" }, Run("专业数据输出", () => Project("GC2020-002")));
            Assert.Equal(new[] { "5", "6", "4", "6" }, new[] { "RQ_LINE", "RQ_POINT", "JS_LINE", "JS_POINT" }.Select(t => Rows("select count(*) from " + t)[0]));
        }

        [Fact]
        public void ZYOutputBySheet_WritesTheSheetsPipes()
        {
            Assert.Empty(Run("按图幅输出专业数据", () => Sheet("30.00-40.00")));

            Assert.Equal(new[] { "J1|J2|2020-05-01", "J1|J2|2020-05-01", "J2|J3|2020-05-01", "J3|J4|2020-05-01", "J3|J6|2020-05-01", "J6|J7|2020-05-01" },
                Rows("select 起点编号, 终点编号, 埋设日期 from JS_LINE order by 1, 2"));
        }

        [Fact]
        public void SelectionPointLineTable_WritesTheSelectedPipeAndItsEnds()
        {
            // 纵断面分析 picks (selects) the water pipe J2-J3.
            Assert.Equal(new[] { "成功导出!" }, Run("纵断面分析", () => { user.Click(40150, 30098); user.Ribbon("选择集输出点线表"); }));

            Assert.Equal(new[] { "J2|J3" }, Rows("select 起始点号, 终止点号 from JSLINE"));
            Assert.Equal(new[] { "J2", "J3" }, Rows("select 管点编号 from JSPOINT order by 1"));
        }

        [Fact]
        public void ZYOutputOfTheSelection_WritesTheSelectedPipeAndItsEnds()
        {
            // 纵断面分析 picks (selects) the water pipe J4-J5, no point; the chosen 专业 preset is 工程.
            Assert.Empty(Run("纵断面分析", () => { user.Click(40345, 30098); user.Ribbon("选择集输出专业数据"); }));

            Assert.Equal(new[] { "J4|J5" }, Rows("select 起点编号, 终点编号 from JS_LINE"));
            Assert.Equal(new[] { "J4", "J4", "J5" }, Rows("select 管点编号 from JS_POINT order by 1"));
            Assert.Equal(new[] { "0", "0" }, new[] { "RQ_LINE", "RQ_POINT" }.Select(t => Rows("select count(*) from " + t)[0]));
        }

        /// <summary>
        /// 数据库管理输出设置: the layer tree groups the sample's layers under their pipe groups; choosing the 专业 preset
        /// 选择集 and saving makes 专业数据输出 write the selection (按工程输出专业数据 still the project), and leaves the GIS
        /// presets as they were; with the 发布 preset 选择集 too, 按工程输出发布数据 still writes the project.
        /// </summary>
        [Fact]
        public void OutputSettings_ChoosingTheZYSelectionPresetMakesZYOutputWriteTheSelection()
        {
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            string byProject = Path.Combine(Path.GetTempPath(), "dbm" + Guid.NewGuid().ToString("N") + ".mdb");
            string published = Path.ChangeExtension(byProject, ".shp");
            try
            {
                user.Ribbon("数据库管理输出设置");
                SCSZFrm frm = Application.OpenForms.OfType<SCSZFrm>().Single();
                TreeNode pipes = Field<TreeView>(frm, "treeView1").Nodes[0];
                Assert.Equal(new[] { "饮用水(上水)管点", "饮用水(上水)管线" }, pipes.Nodes.Cast<TreeNode>().Single(n => n.Text == "给水").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray());
                Assert.Equal(new[] { "天然气管点", "天然气管线" }, pipes.Nodes.Cast<TreeNode>().Single(n => n.Text == "燃气").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray());

                DevExpress.XtraEditors.ComboBoxEdit fb = Field<DevExpress.XtraEditors.ComboBoxEdit>(frm, "comboBoxEdit4");
                fb.SelectedItem = fb.Properties.Items.Cast<object>().Single(i => i.ToString() == "选择集");
                DevExpress.XtraEditors.ComboBoxEdit zy = Field<DevExpress.XtraEditors.ComboBoxEdit>(frm, "comboBoxEdit3");
                zy.SelectedItem = zy.Properties.Items.Cast<object>().Single(i => i.ToString() == "选择集");
                Application.DoEvents();
                using (Dialogs dialogs = new Dialogs(null))
                {
                    Call(frm, "simpleButton1_Click");
                    Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
                }
                frm.Close();
                SCSZClass saved = Elredex.Framework.ObjectXMLSerializer<SCSZClass>.Load(settings);
                Assert.Equal("选择集", saved.ZYSJLIST[0].ZYSJXX.Single(p => p.SFXZ).GCM);
                Assert.True(saved.ZYSJLIST[0].ZYSJXX.Single(p => p.SFXZ).TCLIST[0].SSLINE_QDGX);
                SCSZClass before;
                using (MemoryStream stream = new MemoryStream(shipped))
                    before = (SCSZClass)new System.Xml.Serialization.XmlSerializer(typeof(SCSZClass)).Deserialize(stream);
                Assert.Equal(Gis(before), Gis(saved));

                // 纵断面分析 picks (selects) the water pipe J2-J3; 专业数据输出 runs 选择集输出专业数据.
                Assert.Empty(Run("纵断面分析", () => { user.Click(40150, 30098); user.Ribbon("专业数据输出"); }));
                Assert.Equal(new[] { "J2|J3|300" }, Rows("select 起点编号, 终点编号, 管径 from JS_LINE"));

                // 按工程输出专业数据 still writes the picked project's pipes, then shows its survey information once.
                List<string> shown = new List<string>();
                using (new Dialogs(byProject, f => { shown.Add(f.Text); f.Close(); }))
                {
                    user.Ribbon("按工程输出专业数据");
                    Project("GC2020-002");
                }
                Assert.Equal(new[] { "调查信息维护" }, shown);
                Assert.Equal(new[] { "5", "6" }, new[] { "RQ_LINE", "RQ_POINT" }.Select(t => Rows("select count(*) from " + t, byProject)[0]));

                // 按工程输出发布数据 writes the project's water and gas pipes, not the selected J2-J3.
                form.OwnedForms.OfType<Form_XMQuery>().Single().Close();
                using (Dialogs dialogs = new Dialogs(published, f => f.Close()))
                {
                    user.Ribbon("按工程输出发布数据");
                    Project("GC2020-002");
                    Assert.Equal(new[] { "数据导出完成!" }, dialogs.Messages);
                }
                Assert.Equal(new[] { 4, 5 }, new[] { "SSLINE", "TRLINE" }.Select(t => NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(published, t + ".shp")).Length));
            }
            finally { File.WriteAllBytes(settings, shipped); File.Delete(byProject); if (Directory.Exists(published)) Directory.Delete(published, true); }
        }

        private static string Gis(SCSZClass settings)
        {
            return string.Join(";", settings.GISLIST[0].GISXX.Select(p => p.GCM + ":" + p.SFXZ + ":"
                + string.Join(",", typeof(TCItem).GetProperties().Where(t => (bool)t.GetValue(p.TCLIST[0], null)).Select(t => t.Name))
                + ":" + string.Join(",", typeof(LXItem).GetProperties().Where(t => (bool)t.GetValue(p.LX[0], null)).Select(t => t.Name))));
        }

        /// <summary>
        /// 发布数据输出设置 edits the selected 发布 preset (its layers and type) and saves it where the start reads it
        /// (SCSZ.xml), leaving the GIS presets as they were.
        /// </summary>
        [Fact]
        public void PublishOutputSettings_SaveTheSelectedPublishPresetToSCSZXml()
        {
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            try
            {
                user.Ribbon("发布数据输出设置");
                SCSZFrm1 frm = Application.OpenForms.OfType<SCSZFrm1>().Single();
                Assert.Equal("输出发布数据以及输出数据类型图层设置", Field<DevExpress.XtraEditors.LabelControl>(frm, "labelControl9").Text);
                TreeNode water = Field<TreeView>(frm, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "给水");
                foreach (TreeNode layer in water.Nodes)
                    layer.Checked = true;
                DevExpress.XtraEditors.ComboBoxEdit type = Field<DevExpress.XtraEditors.ComboBoxEdit>(frm, "comboBoxEdit6");
                Assert.True(type.Enabled);
                type.SelectedItem = type.Properties.Items.Cast<object>().Single(i => i.ToString() == "SHP");
                using (Dialogs dialogs = new Dialogs(null))
                {
                    Call(frm, "simpleButton1_Click");
                    Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
                }
                frm.Close();

                SCSZClass saved = Elredex.Framework.ObjectXMLSerializer<SCSZClass>.Load(settings);
                FBSJXXITEM publish = saved.FBSJLIST[0].FBSJXX.Single(p => p.SFXZ);
                Assert.True(publish.TCLIST[0].SSPOINT_QDGX && publish.TCLIST[0].SSLINE_QDGX && publish.LX[0].SHP && !publish.LX[0].MDB);
                SCSZClass before;
                using (MemoryStream stream = new MemoryStream(shipped))
                    before = (SCSZClass)new System.Xml.Serialization.XmlSerializer(typeof(SCSZClass)).Deserialize(stream);
                Assert.Equal(Gis(before), Gis(saved));
            }
            finally { File.WriteAllBytes(settings, shipped); }
        }

        /// <summary>Runs the SQL on the 专业 template (Project/专业管线数据模版.mdb), then the job, on the SDE sample as the job
        /// leaves it; the shipped template and SDE sample are put back after.</summary>
        private void WithTemplate(string sql, Action job)
        {
            string template = Path.Combine(Application.StartupPath, "Project", "专业管线数据模版.mdb");
            byte[] shipped = File.ReadAllBytes(template);
            Dictionary<string, byte[]> databases = ProgramStart.KeepDatabases();
            try
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b["Data Source"] = template;
                using (SqliteConnection c = new SqliteConnection(b.ConnectionString))
                {
                    c.Open();
                    using (SqliteCommand cmd = new SqliteCommand(sql, c))
                        cmd.ExecuteNonQuery();
                }
                job();
            }
            finally { File.WriteAllBytes(template, shipped); ProgramStart.PutBack(databases); }
        }

        /// <summary>The water pipe J2-J3's 建设日期 in the SDE sample, as a surveyor wrote it.</summary>
        private static void BuiltOn(string date)
        {
            ESRI.ArcGIS.Geodatabase.IFeatureClass water = Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.SSLINE_QDGX");
            ESRI.ArcGIS.Geodatabase.IFeature j2j3 = water.GetFeature(2);
            j2j3.set_Value(water.FindField("建设日期"), date);
            j2j3.Store();
        }

        // The template's water pipes 给水管线 (JS_LINE) with their 埋设日期 as a date.
        private const string DatedTemplate = "DROP TABLE JS_LINE; CREATE TABLE JS_LINE (OBJECTID INTEGER PRIMARY KEY, SHAPE BLOB, 起点编号 TEXT(20), "
            + "终点编号 TEXT(20), 管径 TEXT(20), 材质 TEXT(20), 埋设日期 DATE(10), 权属单位 TEXT(50), 管长 DOUBLE, 数据来源 TEXT(20));";

        [Fact]
        public void ZYOutputBySheet_OfATemplateClassOutsideAFeatureDataset_WritesItThere()
        {
            // The template's 给水管线 (JS_LINE) at its root, not in the feature dataset 给水.
            WithTemplate("DELETE FROM GDB_FeatureDatasets WHERE TableName = 'JS_LINE'", () => Assert.Empty(Run("按图幅输出专业数据", () => Sheet("30.00-40.00"))));

            Assert.Equal(new[] { "J1|J2", "J1|J2", "J2|J3", "J3|J4", "J3|J6", "J6|J7" }, Rows("select 起点编号, 终点编号 from JS_LINE order by 1, 2"));
            Assert.Equal(new[] { "给水|JS_POINT" }, Rows("select DatasetName, TableName from GDB_FeatureDatasets where TableName like 'JS%'"));
        }

        [Fact]
        public void ZYOutputBySheet_OfAPipeWithoutADate_LeavesItsDateEmpty()
        {
            // J2-J3 (after J1-J2, of 2020-05-01) without its 建设日期.
            WithTemplate(DatedTemplate, () =>
            {
                BuiltOn("");
                Assert.Empty(Run("按图幅输出专业数据", () => Sheet("30.00-40.00")));
            });

            Assert.Equal(new[] { "J2|J3" }, Rows("select 起点编号, 终点编号 from JS_LINE where 埋设日期 is null"));
        }

        [Fact]
        public void ZYOutputBySheet_OfAPipeBuiltInAYear_WritesTheOtherPipes()
        {
            // J2-J3 built in 2015, its 建设日期 the year alone.
            WithTemplate(DatedTemplate, () =>
            {
                BuiltOn("2015");
                Assert.Empty(Run("按图幅输出专业数据", () => Sheet("30.00-40.00")));
            });

            Assert.Equal(new[] { "J2|J3" }, Rows("select 起点编号, 终点编号 from JS_LINE where 埋设日期 is null"));
            Assert.Equal("6", Rows("select count(*) from JS_LINE")[0]);
        }

        [Fact]
        public void ZYOutputByPolygon_WritesThePipesInIt()
        {
            Assert.Empty(Run("自定义输出专业数据", () => user.Polygon(39990, 30050, 40150, 30050, 40150, 30150, 39990, 30150)));

            Assert.Equal(new[] { "Q1", "Q2", "Q3" }, Rows("select 管点编号 from RQ_POINT order by 1"));
        }
    }
}
