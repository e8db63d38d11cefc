using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// 029's service-life analysis and design aid on the shipped sample SDE data, from the program's own start (README:
    /// admin admin 1): the default map opened, the command picked on the 管线分析 page, its window's buttons pressed and
    /// the map clicked as a user does.
    /// </summary>
    public class LifeDesignJobsTests : StartedProgram
    {
        // 数据迁移 writes the SDE sample (the program's folder links to this bin/'s file): put back after each test.
        private static readonly string sde = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sde/PipeSDE.db");
        private readonly byte[] sdeBefore = File.ReadAllBytes(sde);
        // 寿命配置 writes the program's own tables: put back too.
        private static readonly string oracle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "oracle/PipeCheck.db");
        private readonly byte[] oracleBefore = File.ReadAllBytes(oracle);

        public LifeDesignJobsTests()
        {
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
        }

        public override void Dispose()
        {
            base.Dispose();
            File.WriteAllBytes(sde, sdeBefore);
            File.WriteAllBytes(oracle, oracleBefore);
        }

        /// <summary>Clicks the ribbon button of a command (these commands name no item: found by the command the button holds).</summary>
        private void Ribbon<T>()
        {
            RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            ribbon.Items.Cast<BarItem>().Single(i => i.Tag is T).PerformClick();
            Application.DoEvents();
        }

        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        private static Control Find(Control parent, Func<Control, bool> which)
        {
            foreach (Control c in parent.Controls)
            {
                if (which(c))
                    return c;
                Control inner = Find(c, which);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static void Press(Control parent, string text)
        {
            ((IButtonControl)Find(parent, c => c.Text == text)).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void LifeAnalysis_ColoursThePipesByTheWarningLevelOfTheirRemainingLife()
        {
            Ribbon<LifeAnalyse>();
            frmLifeAnalyse window = Open<frmLifeAnalyse>();
            Press(window, "寿命分析(&A)");

            DataTable rows = (DataTable)((DataGridView)Find(window, c => c is DataGridView)).DataSource;
            // The shipped settings: 球墨铸铁 12 years (the water pipes, built 2020-05-01), PE 8 years (the gas pipes,
            // built 2021-06-01); levels 一级/二级/三级预警 at 24/48/72 months of remaining life.
            Func<int, DateTime, string> level = (years, built) =>
            {
                DateTime now = DateTime.Now;
                int remain = years * 12 - ((now.Year - built.Year) * 12 + now.Month - built.Month - (now.Day < built.Day ? 1 : 0));
                return remain <= 24 ? "一级预警" : remain <= 48 ? "二级预警" : remain <= 72 ? "三级预警" : null;
            };
            foreach (var pipes in new[] { new { Layer = "给水管线", Count = 7, Level = level(12, new DateTime(2020, 5, 1)) },
                                          new { Layer = "燃气管线", Count = 8, Level = level(8, new DateTime(2021, 6, 1)) } })
            {
                DataRow[] found = rows.Select("图层='" + pipes.Layer + "'");
                Assert.Equal(pipes.Level == null ? 0 : pipes.Count, found.Length);
                Assert.All(found, r => Assert.Equal(pipes.Level, r["预警等级"]));
            }
            // Each of them drawn on the map in its level's colour.
            IGraphicsContainer graphics = (IGraphicsContainer)Global.MapControl.ActiveView;
            graphics.Reset();
            List<string> names = new List<string>();
            for (IElement e = graphics.Next(); e != null; e = graphics.Next())
                names.Add(((IElementProperties)e).Name);
            Assert.Equal(rows.Rows.Count, names.Count(n => n.StartsWith("LifeAnalyse_")));

            // Two rain pipes (built 2020-05-01) recorded as PVC; in 寿命配置 PVC added at 7 years and 紧急预警 at 12 months
            // (spun to), both ticked beside the shipped ones: 寿命分析 lists the two with 7 years' life, in 紧急预警 (12
            // months left or less, as from 2026-05).
            IFeatureClass rain = Global.GetSDELayer("YSLINE_QDGX").FeatureClass;
            foreach (IFeature pipe in new[] { rain.GetFeature(1), rain.GetFeature(2) })
            {
                pipe.set_Value(rain.FindField("材质"), "PVC");
                pipe.Store();
            }
            Action<Form, string> click = (f, text) => ((IButtonControl)Find(f, c => c.Text == text)).PerformClick();
            using (new Dialogs(null, f =>
            {
                click(f, "添加(&A)");
                Find(f, c => c.Name == "setfeildtxt").Text = "PVC";
                ((DevExpress.XtraEditors.SpinEdit)Find(f, c => c.Name == "yearset")).Value = 7;
                click(f, "提交(&S)");
                click(f, "添加(&I)");
                Find(f, c => c.Name == "dengjitxt").Text = "紧急预警";
                ((DevExpress.XtraEditors.SpinEdit)Find(f, c => c.Name == "lifeset")).Value = 12;
                click(f, "提交(&U)");
                foreach (string tree in new[] { "treeView1", "treeView2" })
                    ((TreeView)Find(f, c => c.Name == tree)).Nodes.Cast<TreeNode>().Last().Checked = true;
                click(f, "确定(&O)");
            }))
                Press(window, "寿命配置(&S)");
            Assert.Equal("7", ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select YEAR from pipe_field where TYPE='PVC'").Rows[0][0]);
            Press(window, "寿命分析(&A)");
            rows = (DataTable)((DataGridView)Find(window, c => c is DataGridView)).DataSource;
            int left = 7 * 12 - ((DateTime.Now.Year - 2020) * 12 + DateTime.Now.Month - 5);
            Assert.Equal(new[] { "Y1 7 " + left + " 紧急预警", "Y3 7 " + left + " 紧急预警" },
                rows.Select("图层='雨水管线'").Select(r => r["起点点号"] + " " + r["使用年限(年)"] + " " + r["剩余寿命(月)"] + " " + r["预警等级"]));
        }

        [Fact]
        public void DesignAid_DrawsAPlannedPipeInTheEditSession_UndoSaveEditsAndDataMoveTakeIt()
        {
            Ribbon<AssistDesignCommand>();
            frmAssistDesign window = Open<frmAssistDesign>();
            Press(window, "画线(&D)");
            // Two clicks north of the mains, then Enter on the map ends the pipe.
            user.Click(40050, 30130);
            user.Click(40250, 30130);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(user.Map, new object[] { new KeyEventArgs(Keys.Enter) });
            Application.DoEvents();

            IFeatureClass planned = Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.GHLINE_QDGX");
            IQueryFilter current = new QueryFilterClass();
            current.WhereClause = "ENDTIME='99999999999999' AND 管径='300' AND PIPETYPE='SSLINE_QDGX'";
            Assert.Equal(1, planned.FeatureCount(current));
            Assert.Equal(3, ZenroZo.CydeTix.Common.UndoStack.Count); // two new points and the pipe, one action

            // 撤消编辑 ends the pipe and its points; 保存编辑 then drops what was undone.
            Ribbon<ZenroZo.CydeTix.UndoCommand>();
            Assert.Equal(0, planned.FeatureCount(current));
            using (Dialogs dialogs = new Dialogs(null))
            {
                Ribbon<ZenroZo.CydeTix.SaveEditsCommand>();
                Assert.Equal(new[] { "保存编辑操作成功！" }, dialogs.Messages);
            }
            IQueryFilter all = new QueryFilterClass();
            all.WhereClause = "管径='300' AND PIPETYPE='SSLINE_QDGX'";
            Assert.Equal(0, planned.FeatureCount(all));

            // A water and a gas pipe drawn and saved, then 数据迁移 to the program's own SDE: each pipe and its two points go
            // to their kind's classes as current rows, which the map shows, and leave the planned classes.
            ComboBox type = (ComboBox)Find(window, c => c.Name == "comboBoxEdit_PipeType");
            foreach (double y in new[] { 30130.0, 30160.0 })
            {
                type.SelectedIndex = type.FindStringExact(y < 30150 ? "给水" : "燃气");
                Press(window, "画线(&D)");
                user.Click(40050, y);
                user.Click(40250, y);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(user.Map, new object[] { new KeyEventArgs(Keys.Enter) });
            }
            using (new Dialogs(null))
                Ribbon<ZenroZo.CydeTix.SaveEditsCommand>();
            IFeatureLayer[] layers = Enumerable.Range(0, user.Map.LayerCount).Select(user.Map.get_Layer).OfType<IFeatureLayer>().ToArray();
            Func<int[]> shown = () => new[] { "给水管线", "给水管点", "燃气管线", "燃气管点" }.Select(name =>
                { int n = 0; for (IFeatureCursor r = layers.Single(l => l.Name == name).Search(null, false); r.NextFeature() != null; ) n++; return n; }).ToArray();
            int[] before = shown();
            // 数据迁移目标库: the program's own SDE (服务器, 实例, 用户名, 密码).
            string[] target = { "pipesde", "5151", "sde", "sde" };
            using (Dialogs dialogs = new Dialogs(null, f => { f.Controls.OfType<TextBox>().Select((box, i) => box.Text = target[i]).ToArray(); Press(f, "确定(&O)"); }))
            {
                Press(window, "数据迁移(&M)");
                Assert.Empty(dialogs.Messages);
            }
            Assert.Equal(before.Zip(new[] { 1, 2, 1, 2 }, (n, added) => n + added), shown());
            Assert.Equal(0, planned.FeatureCount(null) + Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.GHPOINT_QDGX").FeatureCount(null));
        }

        [Fact]
        public void DesignAid_DataMoveToADatabaseWithoutThePlannedKindsClass_SaysItFailed()
        {
            Ribbon<AssistDesignCommand>();
            frmAssistDesign window = Application.OpenForms.OfType<frmAssistDesign>().Last();
            Press(window, "画线(&D)");
            user.Click(40050, 30130);
            user.Click(40250, 30130);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(user.Map, new object[] { new KeyEventArgs(Keys.Enter) });
            using (new Dialogs(null))
                Ribbon<ZenroZo.CydeTix.SaveEditsCommand>();
            // 数据迁移目标库: the SDE server zztarget (this project's App.config), which holds no class SSLINE_QDGX.
            string[] target = { "zztarget", "5151", "sde", "sde" };
            using (Dialogs dialogs = new Dialogs(null, f => { f.Controls.OfType<TextBox>().Select((box, i) => box.Text = target[i]).ToArray(); Press(f, "确定(&O)"); }))
            {
                Press(window, "数据迁移(&M)");
                Assert.Equal(new[] { "SSLINE_QDGX", "SSPOINT_QDGX" }.Select(c => "数据迁移失败,The feature class " + c + " was not found."), dialogs.Messages);
            }
            Assert.Equal(1, Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.GHLINE_QDGX").FeatureCount(null));
            window.Close();
        }

        [Fact]
        public void DesignAid_ClearanceAnalysis_CutsTheRainPipesBandByThePlannedDiameter()
        {
            Ribbon<AssistDesignCommand>();
            // The window opened last (the drawing test's may be open still).
            frmAssistDesign window = Application.OpenForms.OfType<frmAssistDesign>().Last();
            Control aid = Find(window, c => c is 辅助设计.AssistDesign);
            Func<string, double> cut = diameter =>
            {
                // A planned water pipe of the diameter (管线类型 给水 as chosen at the start), 净距分析 over the rain inlet Y4-Y2
                // alone: the strip y 30045-30085 that it crosses, less the band it must keep clear of the rain pipe.
                Find(window, c => c.Name == "textEdit_DS").Text = diameter;
                Press(window, "净距分析(&A)");
                using (Dialogs dialogs = new Dialogs(null))
                {
                    user.Polygon(40060, 30045, 40110, 30045, 40110, 30085, 40060, 30085);
                    Assert.Empty(dialogs.Messages);
                }
                IGeometry left = (IGeometry)aid.GetType().GetField("m_Geometry", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aid);
                // The band's width: the area cut off the strip over Y4-Y2's length in it (the strip's height over the sine
                // of Y4-Y2's slope, 52 m up over 20 m east).
                IEnvelope strip = left.Envelope;
                return Math.Round((strip.Width * strip.Height - ((IArea)left).Area) / (strip.Height * Math.Sqrt(20 * 20 + 52 * 52) / 52), 2);
            };
            // 1.5 m each side beside water over DN200, 1.0 m up to DN200 (Pipe_SPJJ's rain column).
            Assert.Equal(3.0, cut("250"));
            Assert.Equal(2.0, cut("150"));
            // A planned gas pipe of 压力 低压 takes the low-pressure kind (RQ1): 1.0 m each side beside drainage.
            ComboBox type = (ComboBox)Find(window, c => c.Name == "comboBoxEdit_PipeType");
            type.SelectedIndex = type.FindStringExact("燃气");
            Find(window, c => c.Name == "textEdit_Press").Text = "低压";
            Assert.Equal(2.0, cut("160"));
        }

        [Fact]
        public void SectionView_SpacesTheMainsAndIdentifiesThePipeClickedOn()
        {
            // 横断面分析 (视图) across 解放路 and its three mains.
            user.Ribbon("HDMToolNew");
            user.Click(40150, 30050);
            user.Click(40150, 30150);
            frmDM view = Open<frmDM>();
            AxMapControl viewMap = (AxMapControl)Find(view, c => c is AxMapControl);
            // The mains' crossings are 4 m apart (管线间距离).
            IGraphicsContainer graphics = (IGraphicsContainer)viewMap.ActiveView;
            graphics.Reset();
            IGroupElement section = (IGroupElement)graphics.Next();
            Assert.Contains("4.00", Enumerable.Range(0, section.ElementCount).Select(section.get_Element).OfType<ITextElement>().Select(t => t.Text));
            Assert.Equal("PipeIdentifyTool", viewMap.CurrentTool.GetType().Name);

            // A click on the ring of the largest pipe symbol (DN400 rain beside DN300 water and DN160 gas) shows the rain pipe
            // Y3-Y2.
            IElement symbol = view.IdentifyHash.Keys.Cast<IElement>().OrderBy(e => e.Geometry.Envelope.Width).Last();
            IPoint p = ((IPolyline)symbol.Geometry).FromPoint;
            int x, y;
            viewMap.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out x, out y);
            viewMap.CurrentTool.OnMouseDown(1, 0, x, y);
            Form shown = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "PipeIdentifyForm");
            Assert.True(shown.Visible);
            ListView fields = (ListView)Find(shown, c => c is ListView);
            Func<string, string> value = name => fields.Items.Cast<ListViewItem>().Single(i => i.Text == name).SubItems[1].Text;
            Assert.Equal("Y3", value("起点点号"));
            Assert.Equal("Y2", value("终点点号"));
        }

        [Fact]
        public void SectionView_OfARoadWhoseLastLaneHasNoWidth_IsDrawnWithoutTheRoad()
        {
            // 解放路's 道路断面结构 with no width after its last lane, 人行道.
            IFeatureClass roads = Global.SdeFeatureWorkspace.OpenFeatureClass("LRCL");
            IFeatureCursor cursor = roads.Update(new QueryFilterClass { WhereClause = "ROADNAME = '解放路'" }, false);
            for (IFeature road = cursor.NextFeature(); road != null; road = cursor.NextFeature())
            {
                road.set_Value(roads.FindField("道路断面结构"), "p4b3a8a8b3p");
                road.Store();
            }

            frmDM[] before = Application.OpenForms.OfType<frmDM>().ToArray();
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Ribbon("HDMToolNew");
                user.Click(40150, 30050);
                user.Click(40150, 30150);
                Assert.Equal(new[] { "请检查配置库的表pipefields中SDELAYERNAME的值为roadline的配置" }, dialogs.Messages);
            }
            // The section of the three mains along the drawn line, with a ground line and no lanes.
            AxMapControl viewMap = (AxMapControl)Find(Application.OpenForms.OfType<frmDM>().Except(before).Single(), c => c is AxMapControl);
            IGraphicsContainer graphics = (IGraphicsContainer)viewMap.ActiveView;
            graphics.Reset();
            IGroupElement section = (IGroupElement)graphics.Next();
            List<string> texts = Enumerable.Range(0, section.ElementCount).Select(section.get_Element).OfType<ITextElement>().Select(t => t.Text).ToList();
            Assert.Contains("地面线", texts);
            Assert.DoesNotContain("人行道", texts);
        }
    }
}
