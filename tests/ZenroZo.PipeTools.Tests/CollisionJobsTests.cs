using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// 029's 碰撞分析 and 范围碰撞分析 on the shipped sample SDE data, from the program's own start (README: admin admin 1): the default
    /// map opened, the tool picked on the ribbon and an area drawn on the map as a user does.
    /// </summary>
    public class CollisionJobsTests : StartedProgram
    {
        // 数据入库 writes the SDE sample and the Oracle side (the program's folder links to this bin/'s files): put back after each test.
        private readonly Dictionary<string, byte[]> databases = new[] { "sde/PipeSDE.db", "oracle/PipeCheck.db" }
            .ToDictionary(db => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, db), File.ReadAllBytes);

        public CollisionJobsTests()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
            foreach (KeyValuePair<string, byte[]> db in databases) File.WriteAllBytes(db.Key, db.Value);
        }

        [Fact]
        public void AreaCollision_OfTheGasBranchCrossingTheWaterMain_MeetsTheVerticalClearance()
        {
            user.Ribbon("范围碰撞分析");
            // Around the gas branch Q6-Q3 crossing the water main J3-J4 at (40203, 30098), and nothing else.
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Polygon(40199, 30050, 40250, 30050, 40250, 30099, 40199, 30099);
                Assert.Empty(dialogs.Messages);
            }

            // gas 0.8 m deep over water 1.5 m deep: more than the least vertical clearance of 0.15 m (Pipe_CZJJ), so the
            // window lists no conflict.
            frmPZNew shown = Application.OpenForms.OfType<frmPZNew>().Single();
            Assert.Equal(0, shown.Controls.OfType<DataGridView>().Single().Rows.Count);
            Assert.Equal("该条管线符合国家规范！", shown.Result);

            // Around the rain main's Y3-Y2 alone: the water main 6 m north, within the 8 m it searches, is measured by the
            // rain row of Pipe_SPJJ, and meets it.
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Polygon(40150, 30088, 40180, 30088, 40180, 30094, 40150, 30094);
                Assert.Empty(dialogs.Messages);
            }
            shown = Application.OpenForms.OfType<frmPZNew>().Last();
            Assert.Equal("雨水", shown.PipeKind);
            Assert.Equal(0, shown.Controls.OfType<DataGridView>().Single().Rows.Count);
            Assert.Equal("该条管线符合国家规范！", shown.Result);

            // 数据入库 (普查库建立) of a copy of the sample survey's gas kind whose pipe Q1-Q2, PE 110 at 高程 8.85 (fields the copy
            // adds), runs from (40050, 30085) to (40050, 30093), crossing the rain pipe Y1-Y2 at (40050, 30092).
            string survey = Path.Combine(Path.GetTempPath(), "SurveyGX-crossing.mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "SurveyGX.mdb"), survey, true);
            IFeatureWorkspace file = (IFeatureWorkspace)new AccessWorkspaceFactoryClass().OpenFromFile(survey, 0);
            IFeatureClass lines = file.OpenFeatureClass("TRLINE_QDGX");
            IPolyline path = new PolylineClass();
            path.FromPoint = new PointClass { X = 40050, Y = 30085 };
            path.ToPoint = new PointClass { X = 40050, Y = 30093 };
            string[] heights = { "起点高程", "终点高程" };
            foreach (string height in heights) lines.AddField(new FieldClass { Name_2 = height, Type_2 = esriFieldType.esriFieldTypeDouble });
            IFeature pipe = lines.GetFeature(1);
            pipe.Shape = path;
            pipe.set_Value(lines.FindField("管径"), "110");
            foreach (string height in heights) pipe.set_Value(lines.FindField(height), 8.85);
            pipe.Store();
            Form settings = null;
            using (Dialogs dialogs = new Dialogs(survey, f =>
            {
                if (settings != null) return;
                settings = f;
                const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;
                ((RadioButton)f.GetType().GetField("radioButton_First", Any).GetValue(f)).Checked = true;
                f.BeginInvoke((Action)delegate
                {
                    ((Button)f.GetType().GetField("button_Path", Any).GetValue(f)).PerformClick();
                    ((Button)f.GetType().GetField("button_OK", Any).GetValue(f)).PerformClick();
                });
            }))
            {
                user.Ribbon("数据入库");
                Assert.Empty(dialogs.Messages);
            }

            // Around the gas pipe's south end alone: at the crossing the gas pipe's 8.85 is 0.139 over the rain pipe's 8.711,
            // less the DN400 and the 110 that leaves -0.371: the outlines overlap, a data error.
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Polygon(40045, 30084, 40055, 30084, 40055, 30090, 40045, 30090);
                Assert.Empty(dialogs.Messages);
            }
            shown = Application.OpenForms.OfType<frmPZNew>().Last();
            List<string> rows = shown.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))).ToList();
            Assert.Equal(new[] { "燃气 Q1 Q2 雨水 Y1 Y2 垂直净距 0.371 0.15 数据错误" }, rows);
            Assert.NotEqual("该条管线符合国家规范！", shown.Result);
        }

        [Fact]
        public void Collision_WithinSevenMetresOfTheWaterMain_ListsTheRainPipesBesideIt()
        {
            // 碰撞分析 asks for its buffer: 7 m.
            using (new Dialogs(null, f => { f.Controls.OfType<TextBox>().Single().Text = "7"; ((IButtonControl)f.AcceptButton).PerformClick(); }))
                user.Ribbon("碰撞分析");
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Click(40150, 30098);
                Assert.Empty(dialogs.Messages);
            }

            frmPZ shown = Application.OpenForms.OfType<frmPZ>().Single();
            Assert.Equal("J2", shown.SPoint);
            List<string> rows = shown.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))).ToList();
            // The rain pipes 6 m south: 6 m less half of DN300 and of DN400, against 1.5 m for drainage beside water over
            // DN200 (Pipe_SPJJ).
            Assert.Contains("雨水 Y1 Y2 水平净距 5.65 1.5 符合规范", rows);
            Assert.Contains("雨水 Y3 Y2 水平净距 5.65 1.5 符合规范", rows);
            Assert.Contains("雨水 Y4 Y2 水平净距 5.65 1.5 符合规范", rows);
            Assert.Equal("该条管线符合国家规范！", shown.Result);
        }
    }
}
