using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace PelvaLix.Tests
{
    /// <summary>
    /// 数据入库 (023 MDBImport, 007 NewDataInspectGX) of the sample survey's gas kind (bin/sample/SurveyGX.mdb) into the SDE
    /// sample, and 按范围更新 of a project's output, from the program's own start (README: admin admin 1); the SDE and
    /// Oracle-side files are put back afterwards.
    /// </summary>
    public class ImportJobTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        // The SDE and Oracle-side files, put back after each test.
        private readonly Dictionary<string, byte[]> databases = ProgramStart.KeepDatabases();

        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
            ProgramStart.PutBack(databases);
        }

        private static int Rows(string sdeClass, string where = null)
        {
            return ((ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass(sdeClass)).RowCount(where == null ? null : new QueryFilterClass { WhereClause = where });
        }

        // Adds to a survey file the class UPDATEAREA_QDGX, its update range: the SDE's project areas that the filter takes, with their fields.
        private static void AddUpdateAreas(string mdb, IQueryFilter filter)
        {
            IFeatureClass areas = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.UPDATEAREA_QDGX");
            IFeatureClass copy = ((IFeatureWorkspace)new AccessWorkspaceFactoryClass().OpenFromFile(mdb, 0)).CreateFeatureClass("UPDATEAREA_QDGX", areas.Fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            IFeatureCursor projects = areas.Search(filter, false);
            for (IFeature project = projects.NextFeature(); project != null; project = projects.NextFeature())
            {
                IFeature area = copy.CreateFeature();
                for (int i = 0; i < area.Fields.FieldCount; i++)
                    if (area.Fields.get_Field(i).Editable) area.set_Value(i, project.get_Value(i));
                area.Store();
            }
        }

        [Theory]
        [InlineData(false, null)]
        [InlineData(true, null)]
        [InlineData(false, 0)]
        [InlineData(false, 2)]
        public void DataImport_OfTheSurveysGasAddsItsPointsAndLineToTheSde(bool someLayers, int? updateAreas)
        {
            user.Ribbon("打开默认地图");
            int points = Rows("SDE.TRPOINT_QDGX"), lines = Rows("SDE.TRLINE_QDGX"), versions = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("SELECT time from version_time").Rows.Count;
            string survey = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "SurveyGX.mdb");
            if (updateAreas == 2)
            {
                // A copy of the sample (which has no update area) with the SDE's two project areas as its update areas UPDATEAREA_QDGX.
                File.Copy(survey, survey = Path.Combine(Path.GetTempPath(), "SurveyGX2.mdb"), true);
                AddUpdateAreas(survey, null);
            }
            string edition = null, project = null;
            Form settings = null;
            using (Dialogs dialogs = new Dialogs(survey, f =>
            {
                if (settings != null) return;
                settings = f;
                // The sample's edition and its first sub-project stand picked for the target 地下管线; the user ticks 普查库建立
                // (a first import; or leaves 按范围更新, which fails the survey without or with two update areas), either all layers
                // (部分SDE图层更新 left unticked, the default) or some (the dataset 燃气), opens the survey and starts.
                edition = ((Control)f.GetType().GetField("comTargetPR", Any).GetValue(f)).Text;
                project = ((Control)f.GetType().GetField("comTargetChilever", Any).GetValue(f)).Text;
                ((RadioButton)f.GetType().GetField("radioButton_First", Any).GetValue(f)).Checked = updateAreas == null;
                ((CheckBox)f.GetType().GetField("checkBox6", Any).GetValue(f)).Checked = someLayers;
                TreeView tree = (TreeView)f.GetType().GetField("treeView1", Any).GetValue(f);
                tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "燃气").Checked = someLayers;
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

            Assert.Equal("2020年版", edition);
            Assert.Equal("GC2020-001 解放路给水管线工程", project);
            // 查看错误 lists why a file failed; a failed file adds no features and no version time.
            Form progress = Application.OpenForms.OfType<ProgressBar>().Single();
            ((Button)progress.GetType().GetField("buttonViewError", Any).GetValue(progress)).PerformClick();
            Assert.Equal(updateAreas == null ? new string[0] : new[] { survey + (updateAreas == 0 ? "没有更新范围数据，不能进行动态更新，请与管理员联系，本次入库失败！" : "存在多个更新范围，本次入库失败！") },
                ((System.Data.DataTable)Application.OpenForms.OfType<ErrorShowView>().Single().dataGridView1.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Describe"]));
            int added = updateAreas == null ? 1 : 0;
            Assert.Equal(points + 2 * added, Rows("SDE.TRPOINT_QDGX"));
            Assert.Equal(lines + added, Rows("SDE.TRLINE_QDGX"));
            Assert.Equal(versions + added, ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("SELECT time from version_time").Rows.Count);
            if (added == 0) return;
            // The import's version time is the sub-project's latest (read as 006's roll-back does).
            string subProject = (string)settings.GetType().GetProperty("P_id").GetValue(settings);
            Assert.Equal(settings.GetType().GetProperty("verTime").GetValue(settings), ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("SELECT p_id, time from version_time")
                .Rows.Cast<System.Data.DataRow>().Where(r => Convert.ToString(r["p_id"]) == subProject).Max(r => Convert.ToString(r["time"])));
        }

        // 按工程输出GIS of the gas project GC2020-002 (the pipes in its area, each with its 唯一标识), returned by the survey as
        // changed, then 数据入库 of it, 按范围更新; gives the import's settings form. The project form's 调用时间 and 调用人员 as
        // shown each time go to shown; a number given is entered there as the project's 工程编号.
        private readonly List<string> shown = new List<string>();

        private Form RangeUpdate(Action<IFeatureWorkspace> change, string number = null)
        {
            string mdb = Path.Combine(Path.GetTempPath(), "GC2020-002" + Guid.NewGuid().ToString("N") + ".mdb");
            user.Ribbon("按工程输出GIS");
            DCIWindows.Form_XMQuery picker = Application.OpenForms.OfType<DCIWindows.Form_XMQuery>().Single();
            ((Control)picker.GetType().GetField("textEdit_Query", Any).GetValue(picker)).Text = "GC2020-002";
            ListView found = (ListView)picker.GetType().GetField("listView_QueryResult", Any).GetValue(picker);
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            using (new Dialogs(mdb, f => f.Close())) picker.GetType().GetMethod("simpleButton_Apply_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
            picker.Close();

            // The file as the survey returns it: with the field 更新状态 (left empty), its changes, and the project's area (the
            // update range).
            IFeatureWorkspace file = (IFeatureWorkspace)new AccessWorkspaceFactoryClass().OpenFromFile(mdb, 0);
            foreach (string pipes in new[] { "SSPOINT_QDGX", "SSLINE_QDGX", "TRPOINT_QDGX", "TRLINE_QDGX" })
                file.OpenFeatureClass(pipes).AddField(new FieldClass { Name_2 = "更新状态", Type_2 = esriFieldType.esriFieldTypeString });
            change(file);
            AddUpdateAreas(mdb, new QueryFilterClass { WhereClause = "工程编号 = 'GC2020-002'" });

            // 数据入库 of that file, 按范围更新 into the sub-project GC2020-002, old data kept as history; the project's
            // information confirmed as shown, with a 调用时间 and 调用人员 entered (the first time).
            Form settings = null, info = null;
            using (Dialogs dialogs = new Dialogs(mdb, f =>
            {
                if (settings == null)
                {
                    settings = f;
                    ((RadioButton)f.GetType().GetField("radioButton_Custom", Any).GetValue(f)).Checked = true;
                    ((CheckBox)f.GetType().GetField("checkBox_History", Any).GetValue(f)).Checked = true;
                    ((ComboBox)f.GetType().GetField("comTargetChilever", Any).GetValue(f)).SelectedIndex = 1;
                    f.BeginInvoke((Action)delegate
                    {
                        ((Button)f.GetType().GetField("button_Path", Any).GetValue(f)).PerformClick();
                        ((Button)f.GetType().GetField("button_OK", Any).GetValue(f)).PerformClick();
                    });
                }
                else if (f is frmInsetInfo && info == null)
                {
                    info = f;
                    DevExpress.XtraEditors.DateEdit date = (DevExpress.XtraEditors.DateEdit)f.GetType().GetField("dateDYRQ", Any).GetValue(f);
                    Control by = (Control)f.GetType().GetField("txtDYRY", Any).GetValue(f);
                    shown.Add(date.DateTime.ToString("yyyy-MM-dd") + " " + by.Text);
                    if (shown.Count == 1) { date.DateTime = new DateTime(2021, 3, 4); by.Text = "张三"; }
                    if (number != null) ((Control)f.GetType().GetField("textEdit_ProNo", Any).GetValue(f)).Text = number;
                    f.BeginInvoke((Action)(() => ((Button)f.GetType().GetField("simpleButton_OK", Any).GetValue(f)).PerformClick()));
                }
            }))
            {
                user.Ribbon("数据入库");
                Assert.Empty(dialogs.Messages);
            }
            File.Delete(mdb);
            return settings;
        }

        [Fact]
        public void RangeUpdate_OfTheProjectsOutputWithOnePipeChanged_ReVersionsThatPipeAlone()
        {
            user.Ribbon("打开默认地图");
            // Returned with one pipe's 管径 changed and a new pipe Q11-Q12 with its two points (更新状态 新增, no 唯一标识).
            Form settings = RangeUpdate(file =>
            {
                IFeature pipe = file.OpenFeatureClass("TRLINE_QDGX").Search(new QueryFilterClass { WhereClause = "起点点号 = 'Q6'" }, false).NextFeature();
                pipe.set_Value(pipe.Fields.FindField("管径"), "160");
                pipe.Store();
                IPolyline path = new PolylineClass();
                path.FromPoint = new PointClass { X = 40195, Y = 30020 };
                path.ToPoint = new PointClass { X = 40195, Y = 30080 };
                void Add(string pipes, IGeometry shape, params object[] values)
                {
                    IFeature added = file.OpenFeatureClass(pipes).CreateFeature();
                    added.Shape = shape;
                    for (int i = 0; i < values.Length; i += 2) added.set_Value(added.Fields.FindField((string)values[i]), values[i + 1]);
                    added.Store();
                }
                Add("TRPOINT_QDGX", path.FromPoint, "管点编号", "Q11", "更新状态", "新增");
                Add("TRPOINT_QDGX", path.ToPoint, "管点编号", "Q12", "更新状态", "新增");
                Add("TRLINE_QDGX", path, "起点点号", "Q11", "终点点号", "Q12", "起点高程", 9.2, "终点高程", 9.2, "更新状态", "新增");
            });

            // That pipe alone gets a new version (the import's start time, as the three new rows) and a history copy; the update
            // record lists it alone beside the new rows (新增).
            string now = "STARTTIME = '" + settings.GetType().GetProperty("verTime").GetValue(settings) + "'";
            Assert.Equal(1, Rows("SDE.TRLINE_QDGX", now + " and 起点点号 = 'Q6' and 管径 = '160'"));
            Assert.Equal(4, new[] { "SS", "TR" }.Sum(kind => Rows("SDE." + kind + "POINT_QDGX", now) + Rows("SDE." + kind + "LINE_QDGX", now)));
            Assert.Equal(1, Rows("SDE.H_TRLINE_QDGX") + Rows("SDE.H_TRPOINT_QDGX") + Rows("SDE.H_SSLINE_QDGX") + Rows("SDE.H_SSPOINT_QDGX"));
            Assert.Equal(new[] { "燃气/L//1" }, ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select * from 管线更新情况记录表 where 工程编号 = 'GC2020-002'")
                .Rows.Cast<System.Data.DataRow>().Where(r => r["更新操作"].ToString() != "新增").Select(r => r["管线种类"] + "/" + r["几何类别"] + "/" + r["更新操作"] + "/" + r["数量"]).ToArray());

            // The project exported again and returned unchanged: the new pipe and points, found by their 唯一标识 (their
            // OBJECTID), stand once each; nothing gets a new version, a history copy or an update record. With no box, the
            // project form shows the 调用时间 and 调用人员 that the first update stored in the project's area (SDE.UPDATEAREA_QDGX), and
            // 确定 keeps them there. Counted before and after: each class's rows and history rows, and the update records.
            int[] Counts() => new[] { "SSPOINT", "SSLINE", "TRPOINT", "TRLINE" }.SelectMany(pipes => new[] { Rows("SDE." + pipes + "_QDGX"), Rows("SDE.H_" + pipes + "_QDGX") })
                .Concat(new[] { ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select * from 管线更新情况记录表").Rows.Count }).ToArray();
            int[] before = Counts();
            RangeUpdate(file => { });
            Assert.Equal(new[] { 2, 2, 1, 1 }, new[] { Rows("SDE.TRPOINT_QDGX", "管点编号 in ('Q11', 'Q12')"), Rows("SDE.TRPOINT_QDGX", "管点编号 in ('Q11', 'Q12') and 唯一标识 = OBJECTID"),
                Rows("SDE.TRLINE_QDGX", "起点点号 = 'Q11'"), Rows("SDE.TRLINE_QDGX", "起点点号 = 'Q11' and 终点点号 = 'Q12' and 唯一标识 = OBJECTID") });
            Assert.Equal(before, Counts());
            Assert.Equal(new[] { "2014-05-13 ", "2021-03-04 张三" }, shown);
            Assert.Equal("2021-03-04 张三", ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select 工程编号, 调用时间, 调用人员 from SDE.UPDATEAREA_QDGX").Rows.Cast<System.Data.DataRow>()
                .Where(r => r["工程编号"].ToString() == "GC2020-002").Select(r => Convert.ToDateTime(r["调用时间"]).ToString("yyyy-MM-dd") + " " + r["调用人员"]).Single());
        }

        [Fact]
        public void RangeUpdate_WithTheProjectNumberEdited_RenumbersTheProjectsArea()
        {
            user.Ribbon("打开默认地图");
            // Returned unchanged; the project form's 工程编号 edited to GC2020-009 and confirmed.
            RangeUpdate(file => { }, "GC2020-009");
            Assert.Equal(new[] { "GC2020-001", "GC2020-009" }, ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select 工程编号 from SDE.UPDATEAREA_QDGX")
                .Rows.Cast<System.Data.DataRow>().Select(r => r["工程编号"].ToString()).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void RangeUpdate_OfAnOutputWithAPipeOfNoLength_ChangesNothing()
        {
            user.Ribbon("打开默认地图");
            // Returned with the point Q6's 特征 changed and a new pipe whose ends meet (更新状态 新增): the file fails.
            RangeUpdate(file =>
            {
                IFeature point = file.OpenFeatureClass("TRPOINT_QDGX").Search(new QueryFilterClass { WhereClause = "管点编号 = 'Q6'" }, false).NextFeature();
                point.set_Value(point.Fields.FindField("特征"), "三通");
                point.Store();
                IPolyline path = new PolylineClass();
                path.FromPoint = new PointClass { X = 40195, Y = 30020 };
                path.ToPoint = new PointClass { X = 40195, Y = 30020 };
                IFeature pipe = file.OpenFeatureClass("TRLINE_QDGX").CreateFeature();
                pipe.Shape = path;
                pipe.set_Value(pipe.Fields.FindField("起点点号"), "Q11");
                pipe.set_Value(pipe.Fields.FindField("终点点号"), "Q12");
                pipe.set_Value(pipe.Fields.FindField("更新状态"), "新增");
                pipe.Store();
            });

            // Nothing of the file is saved: Q6 keeps its 特征 and gets no history copy.
            Assert.Equal(new[] { "预留口" }, ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select 特征 from SDE.TRPOINT_QDGX where 管点编号 = 'Q6'")
                .Rows.Cast<System.Data.DataRow>().Select(r => r["特征"].ToString()).ToArray());
            Assert.Equal(0, Rows("SDE.H_TRPOINT_QDGX"));
        }

        // The 地形 import (DataInspectDX, history kept) retiring an old feature whose row was deleted meanwhile: the failure
        // is shown and reaches the import, so that the sheet is rolled back instead of imported beside the old data.
        [Fact]
        public void TerrainImportRetire_OfAFeatureDeletedMeanwhile_FailsTheImport()
        {
            IFeatureClass points = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.TRPOINT_QDGX");
            IFeature old = points.Search(null, false).NextFeature();
            points.GetFeature(old.OID).Delete();
            DataInspectDX import = new DataInspectDX();
            import.SetOldData2History(true);
            using (Dialogs dialogs = new Dialogs(null))
            {
                MethodInfo retire = typeof(DataInspectDX).GetMethod("DeleteFeatToHistoryDB", Any, null, new[] { typeof(IFeature) }, null);
                TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => retire.Invoke(import, new object[] { old }));
                Assert.Equal(new[] { e.InnerException.Message }, dialogs.Messages);
            }
        }

        [Fact]
        public void SamePointDelete_OfAPointEnteredTwiceOnNoPipe_KeepsOneCopy()
        {
            user.Ribbon("打开默认地图");
            // Returned with a new point Q11 entered twice at one place, at no pipe's end (更新状态 新增).
            RangeUpdate(file =>
            {
                for (int i = 0; i < 2; i++)
                {
                    IFeature point = file.OpenFeatureClass("TRPOINT_QDGX").CreateFeature();
                    point.Shape = new PointClass { X = 40195, Y = 30020 };
                    point.set_Value(point.Fields.FindField("管点编号"), "Q11");
                    point.set_Value(point.Fields.FindField("更新状态"), "新增");
                    point.Store();
                }
            });

            // 重复点检查 in the project GC2020-002; its group (the two Q11, 否) ticked and 自动删除 confirmed.
            user.Ribbon("SamePointCheckCommand");
            frmEdgeCheck1 check = Application.OpenForms.OfType<frmEdgeCheck1>().Single();
            check.GetType().GetMethod("simpleButton_Project_Click", Any).Invoke(check, new object[] { check, EventArgs.Empty });
            DCIWindows.Form_XMQuery picker = Application.OpenForms.OfType<DCIWindows.Form_XMQuery>().Single();
            ((Control)picker.GetType().GetField("textEdit_Query", Any).GetValue(picker)).Text = "GC2020-002";
            ListView found = (ListView)picker.GetType().GetField("listView_QueryResult", Any).GetValue(picker);
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            picker.GetType().GetMethod("simpleButton_Apply_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
            Application.DoEvents();
            ((CheckedListBox)check.GetType().GetField("checkedListBox_XH", Any).GetValue(check)).SetItemChecked(0, true);
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().GetField("msgbox_text", Any) != null).ToArray())
                    box.DialogResult = ((string)box.GetType().GetField("msgbox_text", Any).GetValue(box)).StartsWith("是否") ? DialogResult.Yes : DialogResult.OK;
            };
            answer.Start();
            check.GetType().GetMethod("button_Edge_Click", Any).Invoke(check, new object[] { check, EventArgs.Empty });
            answer.Dispose();

            Assert.Equal(1, Rows("SDE.TRPOINT_QDGX", "管点编号 = 'Q11'"));
        }
    }
}
