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
    /// 三维场景分析's layer tree, from the program's start (admin admin 1): the default map opened, the tool picked on the
    /// ribbon and a rectangle dragged on the map as a user does it (the scene itself: SdeSampleJobsTests). The rectangle rounds 解放路's joint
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
            user.Ribbon("打开默认地图");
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
                user.Ribbon("三维场景分析");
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
