using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxGaltaVia;
using Elredex.Pipe.PipeCheck;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.Pipe3D.Tests
{
    /// <summary>
    /// 三维场景分析 from the program's start (admin admin 1): the default map opened, the tool picked on the ribbon and
    /// a rectangle dragged on the map as a user does it; the 3D form it opens is read: the elements its scene (the
    /// stand-in stubs/AxGaltaVia) was given, its layer tree and attribute grid. The rectangle rounds 解放路's joint
    /// J2/Q2 (x 40100) of the sample SDE data: water J1-J2 (entered twice), J2-J3 and gas Q1-Q2, Q2-Q3 run into it.
    /// </summary>
    public class Pipe3DTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainForm main = ProgramStart.Start("admin", "admin", "1");
        private readonly UserInput user;

        public Pipe3DTests()
        {
            user = new UserInput(main);
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.OfType<frmPipeScene2>().ToArray())
                f.Close();
            ProgramStart.Close(main);
        }

        /// <summary>Picks the tool on the ribbon and drags a rectangle round J2/Q2; returns the form it opened.</summary>
        private frmPipeScene2 Drag(List<string> messages)
        {
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Ribbon("SceneAnanlyse3DTool");
                user.Drag(40060, 30140, 40140, 30060);
                messages.AddRange(dialogs.Messages);
            }
            return Application.OpenForms.OfType<frmPipeScene2>().Single();
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        [Fact]
        public void SceneTool_DragRectangle_BuildsThePipesAndTheirPointsInTheScene()
        {
            List<string> messages = new List<string>();
            frmPipeScene2 form = Drag(messages);

            Assert.Empty(messages);
            AxDCIScene scene = Field<AxDCIScene>(form, "axDCIScene1");
            // The scene shows the rectangle grown by its own size on each side.
            Assert.Equal(39980, scene.Extent.XMin, 0);
            Assert.InRange(scene.Extent.XMax, 40219, 40221);
            // The pipes running into the rectangle with their end points, in the colours of 管线定义表, as wide as 管径.
            string[] lines = scene.Elements.Where(e => e.Kind == "Line").Select(e => e.LayerName + " " + e.StartPointID + "-" + e.EndPointID + " " + string.Join(",", e.Color) + " " + e.Width).OrderBy(t => t).ToArray();
            Assert.Equal(new[] { "燃气管线 Q1-Q2 255,0,255 0.16", "燃气管线 Q2-Q3 255,0,255 0.16", "给水管线 J1-J2 0,0,255 0.3", "给水管线 J1-J2 0,0,255 0.3", "给水管线 J2-J3 0,0,255 0.3" }, lines);
            SceneElement j1 = scene.Elements.First(e => e.Kind == "Point" && e.PointID == "J1");
            Assert.Equal("JSPOINT_GX", j1.LayerName);
            Assert.Equal(new float[] { 40010, 30098 }, j1.Vertex.Take(2));
            Assert.True(j1.Visible);
            // J2 is a valve well: a well down to its ground elevation and a hidden point at its foot.
            Assert.All(scene.Elements.Where(e => e.Kind == "Well" && e.LayerName == "JSPOINT_GX"), w => Assert.Equal("阀门井", w.SubName));
            Assert.False(scene.Elements.First(e => e.Kind == "Point" && e.PointID == "J2").Visible);
            TreeView tree = Field<TreeView>(form, "treeView1");
            Assert.Equal(new[] { "给水管线", "燃气管线" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void SceneTree_UncheckingThePipeLayer_HidesItsPipes()
        {
            frmPipeScene2 form = Drag(new List<string>());
            AxDCIScene scene = Field<AxDCIScene>(form, "axDCIScene1");
            TreeView tree = Field<TreeView>(form, "treeView1");

            tree.Nodes[0].Nodes[0].Checked = false;

            Assert.All(scene.Elements.Where(e => e.Kind == "Line" && e.LayerName == "给水管线"), e => Assert.False(e.Visible));
            Assert.All(scene.Elements.Where(e => e.Kind == "Line" && e.LayerName == "燃气管线"), e => Assert.True(e.Visible));
        }
    }
}
