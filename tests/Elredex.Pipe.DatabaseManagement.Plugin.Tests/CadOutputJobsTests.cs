using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using DCIWindows;
using Xunit;
using ZenroZo.DataExp;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's CAD outputs (数据库管理 page) from the program's start (admin admin 1) and its default map, with the shipped
    /// output settings (SCSZ.xml: the water and gas pipe layers): the area, project, sheets or selection picked as a user
    /// picks them, the drawing read afterwards (a saved drawing is DXF text here; an unsaved one is open in AutoCAD).
    /// The sample's water main runs along y 30098 (J1 40010 … J5 40390, J3-J6-J7 north at x 40197; J1-J2 and J4 entered
    /// twice), the gas main along y 30102 (Q1 … Q5, Q6-Q3-Q7-Q8 across it at x 40203).
    /// </summary>
    public class CadOutputJobsTests : StartedProgram
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cadoutput" + Guid.NewGuid().ToString("N"));

        public CadOutputJobsTests()
        {
            Directory.CreateDirectory(dir);
            user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public override void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            base.Dispose();
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>Runs a job, closing the survey-information form it shows at its end; the messages it shows.</summary>
        private static List<string> Run(Action job)
        {
            using (Dialogs dialogs = new Dialogs(null, f => f.Close()))
            {
                job();
                return dialogs.Messages;
            }
        }

        /// <summary>The entities of the drawing left open in AutoCAD: layer, kind and coordinates, e.g. "JS LINE 40010,30098,40100,30098".</summary>
        private static List<string> OpenDrawing()
        {
            Form autocad = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("AutoCAD"));
            AcadDocuments documents = Field<AcadDocuments>(autocad, "m_documents");
            AcadModelSpace space = documents.Item(documents.Count - 1).ModelSpace;
            return Enumerable.Range(0, space.Count).Select(i => space.Item(i)).Select(e => e.Layer + " " +
                (e is AcadLWPolyline ? "LINE " + string.Join(",", ((AcadLWPolyline)e).Coordinates) : "POINT " + string.Join(",", ((AcadPoint)e).Coordinates.Take(2)))).ToList();
        }

        /// <summary>The same of a saved drawing (DXF text), and whether its lines carry extended data (the attributes).</summary>
        private static List<string> SavedDrawing(string file, out bool attributes)
        {
            string[] lines = File.ReadAllLines(file);
            List<string> result = new List<string>();
            attributes = false;
            for (int i = lines.ToList().IndexOf("ENTITIES") + 1; i + 1 < lines.Length && lines[i + 1] != "ENDSEC"; i += 2)
            {
                string code = lines[i], value = lines[i + 1];
                if (code == "0") result.Add(value == "LWPOLYLINE" ? "LINE" : value);
                else if (code == "8") result[result.Count - 1] = value + " " + result[result.Count - 1] + " ";
                else if (code == "10" || code == "20") result[result.Count - 1] += (result[result.Count - 1].EndsWith(" ") ? "" : ",") + value;
                else if (code == "1001") attributes = true;
            }
            return result;
        }

        private static void PickProject(string number)
        {
            Form_XMQuery picker = Application.OpenForms.OfType<Form_XMQuery>().Single();
            Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit_Query").Text = number;
            ListView found = Field<ListView>(picker, "listView_QueryResult");
            found.Items[0].Selected = true;
            found.Items[0].Focused = true;
            picker.GetType().GetMethod("simpleButton_Apply_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
        }

        /// <summary>The sheet picker: the sheets typed, one drawing each (no sheet decoration) into the test's folder.</summary>
        private void PickSheets(string sheets)
        {
            frmSelectTF picker = Application.OpenForms.OfType<frmSelectTF>().Single();
            Field<TextBox>(picker, "textBox_TF").Text = sheets;
            Field<RadioButton>(picker, "radioButton_Write").Checked = true;
            Field<RadioButton>(picker, "radioButton_More").Checked = true;
            Field<DevExpress.XtraEditors.TextEdit>(picker, "textEdit1").Text = dir;
            picker.GetType().GetMethod("simpleButton_Exp_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
        }

        private const string J1J2 = "JS LINE 40010,30098,40100,30098", J2J3 = "JS LINE 40100,30098,40197,30098", J3J4 = "JS LINE 40197,30098,40300,30098",
            J4J5 = "JS LINE 40300,30098,40390,30098", J3J6 = "JS LINE 40197,30098,40197,30200", J6J7 = "JS LINE 40197,30200,40197,30300",
            Q1Q2 = "RQ LINE 40010,30102,40100,30102", Q2Q3 = "RQ LINE 40100,30102,40203,30102", Q3Q4 = "RQ LINE 40203,30102,40300,30102",
            Q4Q5 = "RQ LINE 40300,30102,40390,30102", Q6Q3 = "RQ LINE 40203,30010,40203,30102", Q3Q7 = "RQ LINE 40203,30102,40203,30200",
            Q7Q8 = "RQ LINE 40203,30200,40203,30300";

        private static string[] Points(string layer, params string[] xy)
        {
            return xy.Select(p => layer + " POINT " + p).ToArray();
        }

        private static string[] Sorted(IEnumerable<string> entities)
        {
            return entities.OrderBy(e => e, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void CadOutput_ThePresetProject_WritesThePipesOfTheProjectAreaWithTheirEndPoints()
        {
            // CAD输出 goes to the shipped chosen preset 工程 (按工程输出CAD): project GC2020-001, the strip y 30090-30110.
            Assert.Empty(Run(() => { user.Ribbon("CAD输出"); PickProject("GC2020-001"); }));

            Assert.Equal(Sorted(new[] { J1J2, J1J2, J2J3, J3J4, J4J5, J3J6, Q1Q2, Q2Q3, Q3Q4, Q4Q5, Q6Q3, Q3Q7 }
                .Concat(Points("JS", "40010,30098", "40100,30098", "40197,30098", "40300,30098", "40300,30098", "40390,30098", "40197,30200"))
                .Concat(Points("RQ", "40010,30102", "40100,30102", "40203,30102", "40300,30102", "40390,30102", "40203,30010", "40203,30200"))), Sorted(OpenDrawing()));
        }

        [Fact]
        public void SheetsWithAttributes_WriteADrawingPerSheetWithTheAttributes()
        {
            Assert.Empty(Run(() => { user.Ribbon("按图幅输出CAD(含属性)"); PickSheets("30.00-40.00,30.00-40.25"); }));

            // Sheet 30.00-40.00 (x 40000-40250, y 30000-30250): every pipe but J4-J5, Q4-Q5 (x 40300-40390) and Q9-Q10
            // (y 30350), and the end points of its pipes outside it (J4, J7, Q4, Q8).
            bool attributes;
            Assert.Equal(Sorted(new[] { J1J2, J1J2, J2J3, J3J4, J3J6, J6J7, Q1Q2, Q2Q3, Q3Q4, Q6Q3, Q3Q7, Q7Q8 }
                .Concat(Points("JS", "40010,30098", "40100,30098", "40197,30098", "40197,30200", "40300,30098", "40300,30098", "40197,30300"))
                .Concat(Points("RQ", "40010,30102", "40100,30102", "40203,30102", "40300,30102", "40203,30010", "40203,30200", "40203,30300"))),
                Sorted(SavedDrawing(Path.Combine(dir, "30.00-40.00.dwg"), out attributes)));
            Assert.True(attributes);
            // The second sheet (x 40250-40500), written by the same AutoCAD: the mains' east ends from J3/Q3.
            Assert.Equal(Sorted(new[] { J3J4, J4J5, Q3Q4, Q4Q5 }
                .Concat(Points("JS", "40197,30098", "40300,30098", "40300,30098", "40390,30098"))
                .Concat(Points("RQ", "40203,30102", "40300,30102", "40390,30102"))), Sorted(SavedDrawing(Path.Combine(dir, "30.00-40.25.dwg"), out attributes)));

            // 数据库管理输出设置: the preset 图幅(含属性) chosen, 图廓 (INDEX500), 工程, 消防站, 道路中心线 and 兴趣点 (the classes
            // UPDATEAREA_QDGX, XFZ_QDGX, LRCL, RANP) ticked too.
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            try
            {
                OutputSettings.Save(user, "comboBoxEdit2", new[] { "图幅(含属性)" }, "INDEX500", "UPDATEAREA_QDGX", "XFZ_QDGX", "LRCL", "RANP");
                File.Delete(Path.Combine(dir, "30.00-40.00.dwg"));
                Assert.Empty(Run(() => { user.Ribbon("按图幅输出CAD(含属性)"); PickSheets("30.00-40.00,30.25-40.25"); }));
            }
            finally { File.WriteAllBytes(settings, shipped); }
            // The map sheets come out on BACKGROUND, whole as this output leaves every feature: sheet 30.25-40.25 and the three
            // that touch it.
            List<string> sheets = SavedDrawing(Path.Combine(dir, "30.25-40.25.dwg"), out attributes).Where(e => e.StartsWith("BACKGROUND ")).ToList();
            Assert.Equal(4, sheets.Count);
            Assert.Contains("BACKGROUND LINE 40250,30250,40250,30500,40500,30500,40500,30250", sheets);
            // Sheet 30.00-40.00, besides its pipes above and the four sheets: the two project areas and the fire station
            // 解放路消防站 on layers of their own, the roads (解放路 and 人民路, split where they cross) and the points of
            // interest 解放路公交站 and 城东医院 on BACKGROUND, all whole; none is listed as missed (no .txt).
            Assert.Equal(new[] { "BACKGROUND LINE 40000,30000,40000,30250,40250,30250,40250,30000", "BACKGROUND LINE 40000,30100,40200,30100",
                "BACKGROUND LINE 40000,30250,40000,30500,40250,30500,40250,30250", "BACKGROUND LINE 40200,30000,40200,30100",
                "BACKGROUND LINE 40200,30100,40200,30400", "BACKGROUND LINE 40200,30100,40400,30100",
                "BACKGROUND LINE 40250,30000,40250,30250,40500,30250,40500,30000", "BACKGROUND LINE 40250,30250,40250,30500,40500,30500,40500,30250",
                "BACKGROUND POINT 40080,30200", "BACKGROUND POINT 40160,30106", "UPDATEAREA LINE 40000,30090,40000,30110,40400,30110,40400,30090",
                "UPDATEAREA LINE 40190,30000,40190,30310,40210,30310,40210,30000", "XFZ POINT 40050,30020" },
                Sorted(SavedDrawing(Path.Combine(dir, "30.00-40.00.dwg"), out attributes).Where(e => !e.StartsWith("JS ") && !e.StartsWith("RQ "))));
            Assert.False(File.Exists(Path.Combine(dir, "30.00-40.00.txt")));
        }

        [Fact]
        public void SheetsWithoutAttributes_WriteADrawingPerSheetWithoutThem()
        {
            Assert.Empty(Run(() => { user.Ribbon("按图幅输出CAD(无属性)"); PickSheets("30.00-40.00,30.25-40.25,30.25-40.00"); }));

            // Sheet 30.00-40.00: the 12 pipes of the drawing with attributes above.
            bool attributes;
            Assert.Equal(12, SavedDrawing(Path.Combine(dir, "30.00-40.00.dwg"), out attributes).Count(e => e.Contains(" LINE ")));
            Assert.False(attributes);
            // Sheet 30.25-40.25 (x 40250-40500, y 30250-30500): the unconnected gas line Q9-Q10 alone.
            Assert.Equal(Sorted(new[] { "RQ LINE 40330,30350,40379.5,30350" }.Concat(Points("RQ", "40330,30350", "40380,30350"))),
                Sorted(SavedDrawing(Path.Combine(dir, "30.25-40.25.dwg"), out attributes)));
            // Sheet 30.25-40.00 (x 40000-40250, y 30250-30500): the branches J6-J7 and Q7-Q8, which cross its edge y 30250.
            Assert.Equal(Sorted(new[] { J6J7, Q7Q8 }.Concat(Points("JS", "40197,30200", "40197,30300")).Concat(Points("RQ", "40203,30200", "40203,30300"))),
                Sorted(SavedDrawing(Path.Combine(dir, "30.25-40.00.dwg"), out attributes)));
        }

        [Fact]
        public void SheetsWithoutAttributes_OfTheChosenPreset_WriteItsLayers()
        {
            // 数据库管理输出设置: the preset 图幅(无属性) chosen, 消防站 (XFZ_QDGX) ticked too: the drawing takes that preset's layers.
            string settings = Path.Combine(Application.StartupPath, "SCSZ.xml");
            byte[] shipped = File.ReadAllBytes(settings);
            try
            {
                OutputSettings.Save(user, "comboBoxEdit2", new[] { "图幅(无属性)" }, "XFZ_QDGX");
                Assert.Empty(Run(() => { user.Ribbon("按图幅输出CAD(无属性)"); PickSheets("30.00-40.00"); }));
            }
            finally { File.WriteAllBytes(settings, shipped); }
            bool attributes;
            Assert.Contains("XFZ POINT 40050,30020", SavedDrawing(Path.Combine(dir, "30.00-40.00.dwg"), out attributes));
        }

        /// <summary>The custom-area tool: the square x 40050-40150, y 30050-30150 drawn on the map.</summary>
        private void CustomArea(string caption)
        {
            Assert.Empty(Run(() => { user.Ribbon(caption); user.Polygon(40050, 30050, 40150, 30050, 40150, 30150, 40050, 30150); }));
            // The pipes crossing it, whole, and their end points.
            Assert.Equal(Sorted(new[] { J1J2, J1J2, J2J3, Q1Q2, Q2Q3 }.Concat(Points("JS", "40010,30098", "40100,30098", "40197,30098"))
                .Concat(Points("RQ", "40010,30102", "40100,30102", "40203,30102"))), Sorted(OpenDrawing()));
        }

        [Fact]
        public void CustomAreaWithAttributes_WritesThePipesOfTheDrawnArea()
        {
            CustomArea("自定义输出CAD(含属性)");
        }

        [Fact]
        public void CustomAreaWithoutAttributes_WritesThePipesOfTheDrawnArea()
        {
            CustomArea("自定义输出CAD(无属性)");
        }

        [Fact]
        public void SelectionWithAttributes_WritesTheSelectedPipeWithItsEndPointsAndThePipesJoinedThere()
        {
            // 纵断面分析 picks (selects) the water pipe J2-J3.
            Assert.Empty(Run(() => { user.Ribbon("纵断面分析"); user.Click(40150, 30098); user.Ribbon("选择集输出CAD(含属性)"); }));

            // ExportData2 adds the pipes at each point that no selected pipe's extent covers (a straight pipe's extent has
            // no area, so none does): J2-J3 comes again from each of its ends, J1-J2 twice as the sample holds it.
            Assert.Equal(Sorted(new[] { J1J2, J2J3, J3J4, J3J6 }.Concat(Points("JS", "40100,30098", "40197,30098"))), Sorted(OpenDrawing().Distinct()));
        }

        [Fact]
        public void SelectionWithoutAttributes_WritesTheSelectedPipe()
        {
            Assert.Empty(Run(() => { user.Ribbon("纵断面分析"); user.Click(40150, 30098); user.Ribbon("选择集输出CAD(无属性)"); }));

            Assert.Equal(new[] { J2J3 }, OpenDrawing());
        }
    }
}
