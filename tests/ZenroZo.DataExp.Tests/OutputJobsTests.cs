using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Elredex.Pipe.PipeCheck;
using Mono.Data.Sqlite;
using Xunit;

namespace ZenroZo.DataExp.Tests
{
    /// <summary>
    /// The outputs, backups and restores of the 数据输出 page from the program's start (admin admin 1) on the sample SDE
    /// data: the default map opened with 打开默认地图, the commands clicked on the ribbon, their forms answered as a user
    /// answers them (a path chosen, a button clicked). The program's databases are put back afterwards.
    /// </summary>
    public class OutputJobsTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        // The program's folder, where it reads its databases (under dotnet test, the test host's folder, linked to bin/).
        private static readonly string Bin = Application.StartupPath;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dataexpjobs" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, byte[]> databases;
        private readonly MainForm form;
        private readonly UserInput user;

        public OutputJobsTests()
        {
            Directory.CreateDirectory(dir);
            form = ProgramStart.Start("admin", "admin", "1");
            user = new UserInput(form);
            databases = ProgramStart.KeepDatabases();
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("AutoCAD")).ToArray()) f.Dispose();
            ProgramStart.Close(form);
            ProgramStart.PutBack(databases);
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static void Call(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>
        /// Clicks a command whose form the user answers once with <paramref name="answer"/> (and closes); message boxes are
        /// confirmed, a file dialog gets <paramref name="fileName"/>.
        /// </summary>
        private List<string> Run(string caption, Action<Form> answer, string fileName = null)
        {
            HashSet<Form> answered = new HashSet<Form>();
            // Answered from the form's own message loop, so that the message boxes its buttons show are answered too.
            Action<Form> once = f =>
            {
                if (!answered.Add(f)) return;
                f.BeginInvoke((Action)(() =>
                {
                    answer(f);
                    if (!f.IsDisposed && f.Visible) f.Close();
                }));
            };
            using (Dialogs dialogs = new Dialogs(fileName, once))
            {
                user.Ribbon(caption);
                // A form the command shows modeless is answered here.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.Modal && f.Visible && f.GetType().Namespace == "ZenroZo.DataExp").ToArray())
                {
                    once(f);
                    while (!f.IsDisposed && f.Visible) Application.DoEvents();
                }
                return dialogs.Messages;
            }
        }

        private static int Rows(string file, string sql)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b["Data Source"] = file;
            using (SqliteConnection c = new SqliteConnection(b.ConnectionString))
            {
                c.Open();
                using (SqliteCommand cmd = new SqliteCommand(sql, c)) return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void GraphicBackupToFileGeodatabaseIsBroughtBackByItsRestore()
        {
            string gdb = Path.Combine(dir, "backup.gdb");
            List<string> messages = Run("图形数据备份", f =>
            {
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPGB").EditValue = gdb;
                Call(f, "simpleButtonDataExtract_Click");
            });
            Assert.Contains("导出成功！", messages);
            Assert.Equal(7, Rows(Path.Combine(gdb, "gdb.sqlite"), "select count(*) from \"SSLINE_QDGX\""));
            Assert.Equal(5, Rows(Path.Combine(gdb, "gdb.sqlite"), "select count(distinct DatasetName) from GDB_FeatureDatasets"));

            // Three water lines are lost from the SDE database; the restore from the backup overwrites what is there with
            // the backup's rows, each once.
            ESRI.ArcGIS.Geodatabase.ITable lines = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.SSLINE_QDGX");
            ESRI.ArcGIS.Geodatabase.ITable points = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.SSPOINT_QDGX");
            lines.DeleteSearchedRows(new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "OBJECTID <= 3" });
            Assert.Equal(4, lines.RowCount(null));
            // So are the rain network's inlet branch Y4-Y2 and its point Y4 (dataset PS).
            ESRI.ArcGIS.Geodatabase.ITable rain = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.YSLINE_QDGX");
            ESRI.ArcGIS.Geodatabase.ITable rainPoints = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.YSPOINT_QDGX");
            rain.DeleteSearchedRows(new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "起点点号 = 'Y4'" });
            rainPoints.DeleteSearchedRows(new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "物探点号 = 'Y4'" });
            messages = Run("图形数据还原(GDB)", f =>
            {
                f.GetType().GetField("m_GdbFileName", Any).SetValue(f, gdb);
                Call(f, "simpleButton_Back_Click");
            });
            Assert.Contains("成功还原空间数据库！", messages);
            Assert.Equal(7, lines.RowCount(null));
            Assert.Equal(Rows(Path.Combine(gdb, "gdb.sqlite"), "select count(*) from \"SSPOINT_QDGX\""), points.RowCount(null));
            Assert.Equal(7, Rows(Path.Combine(Bin, "sde/PipeSDE.db"), "select count(*) from \"SDE.SSLINE_QDGX\""));
            Assert.Equal(3, rain.RowCount(null));
            Assert.Equal(4, rainPoints.RowCount(null));
        }

        [Fact]
        public void MdbOutputOfAProjectIsBroughtBackByTheMdbRestore()
        {
            string mdb = Path.Combine(dir, "GC2020-002.mdb");
            List<string> messages = Run("MDB格式输出", f =>
            {
                Field<TextBox>(f, "textEdit_Query").Text = "GC2020-002";
                ListView found = Field<ListView>(f, "listView_QueryResult");
                found.Items[0].Selected = true;
                found.FocusedItem = found.Items[0];
                Call(f, "simpleButton_Apply_Click");
            }, mdb);
            Assert.Empty(messages);
            // The gas project's area takes the whole gas dataset (RQ) and the water features it meets (JS), numbered.
            Assert.True(Rows(mdb, "select count(*) from \"TRLINE_QDGX\"") > 0);
            Assert.Equal(0, Rows(mdb, "select count(*) from \"TRLINE_QDGX\" where 唯一标识 is null"));

            // Three gas lines are lost; the restore overwrites the SDE classes with the output's rows, each once.
            ESRI.ArcGIS.Geodatabase.ITable gas = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.TRLINE_QDGX");
            ESRI.ArcGIS.Geodatabase.ITable water = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.SSLINE_QDGX");
            gas.DeleteSearchedRows(new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "OBJECTID <= 3" });
            // So is the rain line Y3-Y2, whose outfall Y3 the area meets (dataset PS).
            ESRI.ArcGIS.Geodatabase.ITable rain = (ESRI.ArcGIS.Geodatabase.ITable)ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.YSLINE_QDGX");
            ESRI.ArcGIS.Geodatabase.IQueryFilter y3 = new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "起点点号 = 'Y3'" };
            rain.DeleteSearchedRows(y3);
            messages = Run("图形数据还原(MDB)", f =>
            {
                f.GetType().GetField("m_MdbFileName", Any).SetValue(f, mdb);
                Call(f, "simpleButton_Back_Click");
            });
            Assert.Contains("成功还原空间数据库！", messages);
            Assert.Equal(Rows(mdb, "select count(*) from \"TRLINE_QDGX\""), gas.RowCount(null));
            Assert.Equal(Rows(mdb, "select count(*) from \"SSLINE_QDGX\""), water.RowCount(null));
            Assert.Equal(1, rain.RowCount(y3));
        }

        [Fact]
        public void ShapeOutputWritesOneShapefilePerTickedLayerInTheView()
        {
            Run("SHAPE格式输出", f =>
            {
                CheckedListBox layers = Field<CheckedListBox>(f, "checkedListLayers");
                for (int i = 0; i < layers.Items.Count; i++) layers.SetItemChecked(i, layers.Items[i].ToString() == "给水管线");
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPath").Text = dir;
                Call(f, "btnExport_Click");
            });
            // One shapefile named after the layer's table, upper-cased.
            string shp = Directory.GetFiles(dir, "*.shp").Single();
            Assert.Equal("SSLINE_QDGX.shp", Path.GetFileName(shp));
            Assert.Equal(7, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(shp).Length);
        }

        [Fact]
        public void ShapeOutputKeepsTheValuesOfAFieldWithALongName()
        {
            // The water lines get a field whose name is longer than a shapefile's 10 characters, with a value on one line.
            ESRI.ArcGIS.Geodatabase.IFeatureClass lines = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.SSLINE_QDGX");
            lines.AddField(new ESRI.ArcGIS.Geodatabase.FieldClass { Name_2 = "MATERIALNAME", Type_2 = ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeString });
            ESRI.ArcGIS.Geodatabase.IFeature line = lines.GetFeature(1);
            line.set_Value(lines.FindField("MATERIALNAME"), "球墨铸铁");
            line.Store();
            Run("SHAPE格式输出", f =>
            {
                CheckedListBox layers = Field<CheckedListBox>(f, "checkedListLayers");
                for (int i = 0; i < layers.Items.Count; i++) layers.SetItemChecked(i, layers.Items[i].ToString() == "给水管线");
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPath").Text = dir;
                Call(f, "btnExport_Click");
            });
            // The field keeps its first 10 characters, and the line its value.
            Assert.Equal(new[] { "球墨铸铁" }, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(dir, "SSLINE_QDGX.shp"))
                .Select(l => l.Attributes.GetNames().Contains("MATERIALNA") ? l.Attributes["MATERIALNA"] as string : null).Where(v => !string.IsNullOrEmpty(v)));
        }

        [Fact]
        public void ShapeOutputOfTheSelectionIntoAFolderNamedWithAnUnderscoreWritesIntoThatFolder()
        {
            // Two water lines selected; their layer's selection (选择集) put out into a folder named with "_".
            ESRI.ArcGIS.Carto.IEnumLayer all = user.Map.Map.get_Layers(null, true);
            for (ESRI.ArcGIS.Carto.ILayer l = all.Next(); l != null; l = all.Next())
                if (l.Name == "给水管线") ((ESRI.ArcGIS.Carto.IFeatureSelection)l).SelectFeatures(new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "OBJECTID <= 2" }, ESRI.ArcGIS.Carto.esriSelectionResultEnum.esriSelectionResultNew, false);
            Run("SHAPE格式输出", f =>
            {
                CheckedListBox layers = Field<CheckedListBox>(f, "checkedListLayers");
                for (int i = 0; i < layers.Items.Count; i++) layers.SetItemChecked(i, layers.Items[i].ToString() == "给水管线");
                Field<DevExpress.XtraEditors.RadioGroup>(f, "radioGroupRange").SelectedIndex = 2;
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPath").Text = Path.Combine(dir, "shp_out");
                Call(f, "btnExport_Click");
            });
            // The layer's table name cut at its first "_" names the file, inside the folder.
            Assert.Equal(2, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(dir, "shp_out", "SSLINE.shp")).Length);
        }

        [Fact]
        public void ShapeOutputOfTheSelectionOfALayerWhoseTableNameHasNoUnderscoreWritesItUnderItsName()
        {
            // Two roads selected; the road layer's (LRCL) selection put out.
            ESRI.ArcGIS.Carto.IEnumLayer all = user.Map.Map.get_Layers(null, true);
            for (ESRI.ArcGIS.Carto.ILayer l = all.Next(); l != null; l = all.Next())
                if (l.Name == "道路") ((ESRI.ArcGIS.Carto.IFeatureSelection)l).SelectFeatures(new ESRI.ArcGIS.Geodatabase.QueryFilterClass { WhereClause = "OBJECTID <= 2" }, ESRI.ArcGIS.Carto.esriSelectionResultEnum.esriSelectionResultNew, false);
            List<string> messages = Run("SHAPE格式输出", f =>
            {
                CheckedListBox layers = Field<CheckedListBox>(f, "checkedListLayers");
                for (int i = 0; i < layers.Items.Count; i++) layers.SetItemChecked(i, layers.Items[i].ToString() == "道路");
                Field<DevExpress.XtraEditors.RadioGroup>(f, "radioGroupRange").SelectedIndex = 2;
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPath").Text = dir;
                Call(f, "btnExport_Click");
            });
            Assert.Equal(new[] { "数据导出完成!" }, messages);
            Assert.Equal(2, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(dir, "LRCL.shp")).Length);
        }

        [Fact]
        public void ShapeOutputOfTheDefaultMapsTickedLayersWritesEachOfThem()
        {
            List<string> messages = Run("SHAPE格式输出", f =>
            {
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditPath").Text = dir;
                Call(f, "btnExport_Click");
            });
            // Every layer of the default map is ticked, the plan layers (规划给水管点 …) among them.
            Assert.Equal(new[] { "数据导出完成!" }, messages);
            Assert.Equal(84, Directory.GetFiles(dir, "*.shp").Length);
            Assert.True(File.Exists(Path.Combine(dir, "GH_JSPOINT_GX.shp")));
            Assert.Equal(7, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(dir, "SSLINE_QDGX.shp")).Length);
        }

        [Fact]
        public void BusinessDataBackupIsBroughtBackByItsRestore()
        {
            string dmp = Path.Combine(dir, "business.dmp");
            Run("业务数据备份", f =>
            {
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditDmp").Text = dmp;
                Call(f, "btnBackup_Click");
            });
            Assert.True(new FileInfo(dmp).Length > 0);

            string oracle = Path.Combine(Bin, "oracle/PipeCheck.db");
            int datasets = Rows(oracle, "select count(*) from DataSetList");
            ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql("delete from DataSetList");
            Run("业务数据还原", f =>
            {
                Field<DevExpress.XtraEditors.ButtonEdit>(f, "buttonEditDmp").Text = dmp;
                Call(f, "btnRestore_Click");
            });
            Assert.Equal(datasets, Rows(oracle, "select count(*) from DataSetList"));
        }

        /// <summary>The texts of the drawing that 调图范围输出CAD leaves open in AutoCAD, over the whole sample area.</summary>
        private List<string> ExportWorkingArea()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("AutoCAD")).ToArray()) f.Dispose();
            user.Ribbon("矩形调图");
            user.Drag(39990, 30410, 40410, 29990);
            List<string> messages = Run("调图范围输出CAD", f =>
            {
                // 确定: the button's handler, then its DialogResult.
                Call(f, "simpleButton1_Click");
                f.DialogResult = DialogResult.OK;
            });
            Form acad = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text.StartsWith("AutoCAD"));
            Assert.True(acad != null, string.Join("|", messages));
            AcadDocument doc = Field<AcadDocuments>(acad, "m_documents").Item(0);
            List<string> texts = new List<string>();
            for (int i = 0; i < doc.ModelSpace.Count; i++)
                if (doc.ModelSpace.Item(i) is AcadText) texts.Add(((AcadText)doc.ModelSpace.Item(i)).TextString.Trim());
            return texts;
        }

        private static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child)) yield return d;
            }
        }

        [Fact]
        public void CadLabelSettingsChangeTheLabelsOfTheWorkingAreaDrawing()
        {
            Assert.DoesNotContain(ExportWorkingArea(), t => t.StartsWith("DN"));

            Run("管线标注设置", f =>
            {
                foreach (string[] pick in new[] { new[] { "测量点号层", "物探点号" }, new[] { "管线其它注记层", "管径" } })
                {
                    CheckedListBox fields = All(f).OfType<CheckedListBox>().First(l => l.Name == pick[0]);
                    fields.SetItemChecked(fields.Items.IndexOf(pick[1]), true);
                }
                Call(f, "btnOK_Click");
            });
            List<string> labels = ExportWorkingArea();
            Assert.Contains("DN 300", labels);
            Assert.Contains("DN 160", labels);
            Assert.Contains("J7", labels);
        }

        [Fact]
        public void PictureOutputWithAResolutionThatIsNoNumberAsksAgain()
        {
            // 输出图片 (010's, the first of that caption) with the resolution typed as words.
            List<string> messages = Run("输出图片", f => { Field<TextBox>(f, "textBox1").Text = "高"; f.DialogResult = DialogResult.OK; });

            Assert.Equal(new[] { "分辨率必须为整数！请重新填写！" }, messages);
        }

        [Fact]
        public void ProjectCadOutputWithTheDefaultLayersDrawsTheProjectAndTheEndsOfItsPipes()
        {
            // 工程范围输出CAD: project GC2020-001 picked by its number; the layer dialog's default (every layer, 道路 among them), OK.
            using (Dialogs dialogs = new Dialogs(null, f => { Call(f, "simpleButton1_Click"); f.DialogResult = DialogResult.OK; }))
            {
                user.Ribbon("工程范围输出CAD");
                DCIWindows.Form_XMQuery picker = Application.OpenForms.OfType<DCIWindows.Form_XMQuery>().Single();
                Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit_Query").Text = "GC2020-001";
                ListView found = Field<ListView>(picker, "listView_QueryResult");
                found.Items[0].Selected = true;
                found.Items[0].Focused = true;
                Call(picker, "simpleButton_Apply_Click");
                picker.Close();
                Assert.Empty(dialogs.Messages);
            }
            // The drawing left open: on the background the 4 roads and the 7 areas that meet the project (sheets, blocks,
            // district); on its own layer the project's area alone (010 keeps there the picked project's, by the project index's
            // key 工程编号, not GC2020-002's, which meets it too); and the pipes of the strip y 30090-30110 with the ends of its
            // lines outside it: J6, Q6, Q7 and Y4.
            AcadModelSpace space = Field<AcadDocuments>(Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("AutoCAD")), "m_documents").Item(0).ModelSpace;
            List<AcadEntity> drawn = Enumerable.Range(0, space.Count).Select(i => space.Item(i)).ToList();
            Assert.Equal(new[] { 4, 7 }, new[] { false, true }.Select(closed => drawn.OfType<AcadLWPolyline>().Count(e => e.Layer == "BACKGROUND" && e.Closed == closed)));
            Assert.Equal(new[] { "True 40000,30090,40000,30110,40400,30110,40400,30090" }, drawn.OfType<AcadLWPolyline>().Where(e => e.Layer == "UPDATEAREA").Select(e => e.Closed + " " + string.Join(",", e.Coordinates)));
            Assert.Equal(new[] { "JS 40197,30200", "RQ 40203,30010", "RQ 40203,30200", "PS 40080,30040" }, drawn.OfType<AcadPoint>()
                .Where(p => p.Coordinates[1] < 30090 || p.Coordinates[1] > 30110).Select(p => p.Layer + " " + p.Coordinates[0] + "," + p.Coordinates[1]));
        }
    }
}
