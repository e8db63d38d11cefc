using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxGaltaVia;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.Pipe3D.Tests
{
    /// <summary>
    /// 003's 3D scene on the shipped sample SDE data, from the program's own start (README: admin admin 1): the default
    /// map opened, the tool picked on the ribbon and dragged over the map as a user does.
    /// </summary>
    public class SdeSampleJobsTests : StartedProgram
    {
        public override void Dispose()
        {
            foreach (frmPipeScene2 scene in Application.OpenForms.OfType<frmPipeScene2>().ToArray())
                scene.Close();
            base.Dispose();
        }

        [Fact]
        public void Scene_ShowsTheSamplePipesInTheDraggedArea()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("三维场景分析");

            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Drag(40000, 30400, 40400, 30000);
                Assert.Empty(dialogs.Messages);
            }

            frmPipeScene2 shown = Application.OpenForms.OfType<frmPipeScene2>().Single();
            AxDCIScene scene = (AxDCIScene)typeof(frmPipeScene2).GetField("axDCIScene1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown);
            // Every pipe of the sample, each joined to the points its end numbers name, in its kind's colour.
            SceneElement[] pipes = scene.Elements.Where(e => e.Kind == "Line").ToArray();
            Assert.Equal(7, pipes.Count(p => p.LayerName == "给水管线" && p.PointLayerName == "SSPOINT_QDGX"));
            Assert.Equal(8, pipes.Count(p => p.LayerName == "燃气管线" && p.PointLayerName == "TRPOINT_QDGX"));
            Assert.Contains(pipes, p => p.LayerName == "燃气管线" && p.StartPointID == "Q9" && p.EndPointID == "Q10" && p.Color.SequenceEqual(new float[] { 255, 0, 255 }));
        }
    }
}
