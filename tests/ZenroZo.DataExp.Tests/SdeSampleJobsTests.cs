using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.DataExp.Tests
{
    /// <summary>
    /// 010's CAD output on the shipped sample SDE data, from the program's own start (README: admin admin 1): the
    /// default map opened, clipped to a map sheet with 点调图 and written to a drawing as a user does.
    /// </summary>
    public class SdeSampleJobsTests : IDisposable
    {
        private readonly MainForm form = ProgramStart.Start("admin", "admin", "1");
        private readonly UserInput user;
        // The databases as they were, when a test changes them.
        private Dictionary<string, byte[]> databases;

        public SdeSampleJobsTests()
        {
            user = new UserInput(form);
        }

        public void Dispose()
        {
            foreach (Form autocad in Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("AutoCAD")).ToArray())
                autocad.Close();
            ProgramStart.Close(form);
            if (databases != null) ProgramStart.PutBack(databases);
            // The layers ticked in the layer dialog are kept for the process's next export: not for the other tests.
            ComExpClass.m_CheckLayer.Clear();
        }

        [Fact]
        public void ClipToDwg_DrawsThePipesOfTheClippedSheet()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("点调图");
            user.Click(40100, 30050);

            List<string> others = new List<string>();
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                if (!(f is FrmLayerConfig2)) { others.Add(f.GetType().Name + ":" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); return; }
                // The layer dialog: every SDE layer ticked (it starts with the layers ticked last time, if any); OK.
                TreeView tree = (TreeView)f.GetType().GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                foreach (TreeNode layer in tree.Nodes[0].Nodes)
                    layer.Checked = true;
                f.GetType().GetMethod("simpleButton1_Click").Invoke(f, new object[] { f, EventArgs.Empty });
                f.DialogResult = DialogResult.OK;
            }))
            {
                user.Ribbon("调图范围输出CAD");
                Assert.Empty(dialogs.Messages);
                Assert.Empty(others);
            }

            // The drawing is left open in AutoCAD for the user.
            Form autocad = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("AutoCAD"));
            AcadDocuments documents = (AcadDocuments)autocad.GetType().GetField("m_documents", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(autocad);
            AcadModelSpace space = documents.Item(documents.Count - 1).ModelSpace;
            List<AcadLWPolyline> lines = Enumerable.Range(0, space.Count).Select(i => space.Item(i)).OfType<AcadLWPolyline>().ToList();
            // Sheet 30.00-40.00 (x 40000-40250, y 30000-30250): the water lines J1-J2 (twice), J2-J3, J3-J6, the first
            // 53 m of J3-J4 (x 40197-40300) and the first 50 m of J6-J7 (y 30200-30300), the gas lines Q1-Q2, Q2-Q3, Q6-Q3,
            // Q3-Q7, the first 47 m of Q3-Q4 (x 40203-40300) and the first 50 m of Q7-Q8 (y 30200-30300), each cut at the
            // sheet's edges; J4-J5, Q4-Q5 (x 40300-40390) and Q9-Q10 (x 40330-40380, y 30350) lie outside.
            Assert.Equal(6, lines.Count(l => l.Layer == "JS"));
            Assert.Equal(6, lines.Count(l => l.Layer == "RQ"));
            Assert.All(lines.Where(l => l.Layer == "JS" || l.Layer == "RQ"), l => Assert.True(l.Coordinates.Where((c, i) => i % 2 == 0).Max() <= 40250));
        }

        [Fact]
        public void SheetToDwg_WithDecorations_InsertsTheDecorationBlockAndWritesTheSheetTexts()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sheetdwg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            user.Ribbon("打开默认地图");
            List<string> messages;
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                // The layer dialog: every SDE layer ticked; OK.
                TreeView tree = (TreeView)f.GetType().GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                foreach (TreeNode layer in tree.Nodes[0].Nodes)
                    layer.Checked = true;
                f.GetType().GetMethod("simpleButton1_Click").Invoke(f, new object[] { f, EventArgs.Empty });
                f.DialogResult = DialogResult.OK;
            }))
            {
                user.Ribbon("图幅输出CAD");
                // The sheet picker: sheet 30.00-40.00 typed, one drawing per sheet with its decorations, into dir.
                frmSelectTF picker = Application.OpenForms.OfType<frmSelectTF>().Single();
                Func<string, object> field = name => typeof(frmSelectTF).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(picker);
                ((TextBox)field("textBox_TF")).Text = "30.00-40.00";
                ((RadioButton)field("radioButton_Write")).Checked = true;
                ((RadioButton)field("radioButton_More")).Checked = true;
                ((DevExpress.XtraEditors.CheckEdit)field("checkEdit_TS")).Checked = true;
                ((DevExpress.XtraEditors.TextEdit)field("textEdit1")).Text = dir;
                typeof(frmSelectTF).GetMethod("simpleButton_Exp_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { picker, EventArgs.Empty });
                messages = dialogs.Messages;
            }
            Assert.Empty(messages);
            // The drawing (DXF text): the decoration block inserted 7 m above the sheet's top left corner, the sheet's
            // name and the map's title above it. The sample's sheets are 250 m wide, the width of 1:500 (scale factor 1):
            // the scale text 1:500 (height 2), the sheet's name (2.4) and the unit name's characters down the left side
            // (1.6); a text's height (group 40) is written two lines before its string (group 1).
            string[] dxf = File.ReadAllLines(Path.Combine(dir, "30.00-40.00.dwg"));
            int insert = Array.IndexOf(dxf, "INSERT");
            Assert.Equal(new[] { "2", "图饰", "10", "40000", "20", "30257" }, dxf.Skip(insert + 5).Take(6).ToArray());
            Func<string, string> height = text => dxf[Array.LastIndexOf(dxf, text) - 2];
            Assert.Equal("2", height("1:500"));
            Assert.Equal("2.4", height("30.00-40.00"));
            Assert.Equal("1.6", height("示"));
            Assert.Contains("综合地下管线图", dxf);
            Assert.Contains("内部资料", dxf);
            // The classes without a code field, by 背景's R row: the sheet, blocks and district closed on BACKGROUND, cut at the
            // sheet (the sheets beside it only touch it), the sheet with its TFH and TFMC as extended data; none is listed as
            // missed (no .txt). The project areas (layer UPDATEAREA) only a project's output draws: 010 keeps there the
            // picked project's alone.
            string[] areas = string.Join("|", dxf).Split(new[] { "|0|" }, StringSplitOptions.None)
                .Where(e => e.StartsWith("LWPOLYLINE|") && e.Contains("|8|BACKGROUND|") && e.Contains("|70|129|")).ToArray();
            Assert.Equal(6, areas.Length);
            Assert.DoesNotContain("UPDATEAREA", dxf);
            Assert.Contains("|10|40000|20|30000|10|40000|20|30250|10|40250|20|30250|10|40250|20|30000|1001|TFH|1000|30.00-40.00|1001|TFMC|1000|解放路30.00-40.00", areas.Select(e => e.Substring(e.IndexOf("|10|"))));
            Assert.Equal(new[] { 40250.0, 30250 }, new[] { "10", "20" }.Select(c => areas.SelectMany(e => Regex.Matches(e, @"\|" + c + @"\|([\d.]+)").Cast<Match>()).Max(m => double.Parse(m.Groups[1].Value))));
            Assert.False(File.Exists(Path.Combine(dir, "30.00-40.00.txt")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SheetToDwg_WithDecorations_LabelsACornerRoundedUpAcrossItsDigits()
        {
            // A sheet 30.95-40.00 (x 40000-40250, y 30950-31200) in the sheet index; its lower corners are labelled 31.0.
            databases = ProgramStart.KeepDatabases();
            string dir = Path.Combine(Path.GetTempPath(), "sheetdwg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            user.Ribbon("打开默认地图");
            ESRI.ArcGIS.Geodatabase.IFeatureClass index = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.INDEX500");
            ESRI.ArcGIS.Geodatabase.IFeature sheet = index.CreateFeature();
            ESRI.ArcGIS.Geometry.IEnvelope box = new ESRI.ArcGIS.Geometry.EnvelopeClass();
            box.PutCoords(40000, 30950, 40250, 31200);
            ESRI.ArcGIS.Geometry.ISegmentCollection shape = new ESRI.ArcGIS.Geometry.PolygonClass();
            shape.SetRectangle(box);
            sheet.Shape = (ESRI.ArcGIS.Geometry.IGeometry)shape;
            sheet.set_Value(index.FindField("TFH"), "30.95-40.00");
            sheet.set_Value(index.FindField("ENDTIME"), "99999999999999");
            sheet.Store();
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                f.GetType().GetMethod("simpleButton1_Click").Invoke(f, new object[] { f, EventArgs.Empty });
                f.DialogResult = DialogResult.OK;
            }))
            {
                user.Ribbon("图幅输出CAD");
                frmSelectTF picker = Application.OpenForms.OfType<frmSelectTF>().Single();
                Func<string, object> field = name => typeof(frmSelectTF).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(picker);
                ((TextBox)field("textBox_TF")).Text = "30.95-40.00";
                ((RadioButton)field("radioButton_Write")).Checked = true;
                ((RadioButton)field("radioButton_More")).Checked = true;
                ((DevExpress.XtraEditors.CheckEdit)field("checkEdit_TS")).Checked = true;
                ((DevExpress.XtraEditors.TextEdit)field("textEdit1")).Text = dir;
                typeof(frmSelectTF).GetMethod("simpleButton_Exp_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { picker, EventArgs.Empty });
                Assert.Empty(dialogs.Messages);
            }
            string[] dxf = File.ReadAllLines(Path.Combine(dir, "30.95-40.00.dwg"));
            Assert.Equal(2, dxf.Count(l => l == "31.0"));
            Directory.Delete(dir, true);
        }
    }
}
