using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

        public SdeSampleJobsTests()
        {
            user = new UserInput(form);
        }

        public void Dispose()
        {
            foreach (Form autocad in Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("AutoCAD")).ToArray())
                autocad.Close();
            ProgramStart.Close(form);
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
            // Sheet 30.00-40.00 (x 40000-40200, y 30000-30200): the water lines J1-J2 (twice), J2-J3, J3-J6 and the first
            // 3 m of J3-J4 (J3 lies at x 40197), the gas lines Q1-Q2 and Q2-Q3 cut at the sheet's edge (x 40200); the gas
            // line Q6-Q3 runs at x 40203, outside.
            Assert.Equal(5, lines.Count(l => l.Layer == "JS"));
            Assert.Equal(2, lines.Count(l => l.Layer == "RQ"));
            Assert.All(lines.Where(l => l.Layer == "JS" || l.Layer == "RQ"), l => Assert.True(l.Coordinates.Where((c, i) => i % 2 == 0).Max() <= 40200));
        }
    }
}
