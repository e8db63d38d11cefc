/*
 * Drives the program's 3D scene tool on the sample SDE data the way a user does, then inspects
 * what the scene control holds. Each test opens and shows the default map, picks 三维场景分析 on the
 * ribbon and drags over the same 400 by 400 area. It then reads the private scene control
 * axDCIScene1 from the single open frmPipeScene2 through reflection. Where the drag is wrapped in
 * Dialogs, its collected messages must stay empty. The material-field test changes the SDE gas
 * class, so it keeps the databases first and puts them back in a finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxGaltaVia;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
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
            // The open forms are copied to an array first, because closing a form removes it from
            // Application.OpenForms while the loop would still be walking it. Closing every scene
            // form keeps the next test's Single() lookup at exactly one form.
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

            // Collects any message boxes the drag raises, so the empty check below shows the scene
            // was built without warnings.
            using (Dialogs dialogs = new Dialogs(null))
            {
                // Dragged from the top-left corner (40000, 30400) to the bottom-right corner
                // (40400, 30000), an area that holds every sample pipe.
                user.Drag(40000, 30400, 40400, 30000);
                Assert.Empty(dialogs.Messages);
            }

            frmPipeScene2 shown = Application.OpenForms.OfType<frmPipeScene2>().Single();
            // The scene control is a private field of the form, so it can only be reached by
            // reflection.
            AxDCIScene scene = (AxDCIScene)typeof(frmPipeScene2).GetField("axDCIScene1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown);
            // Every pipe of the sample, each joined to the points its end numbers name, in its kind's colour.
            SceneElement[] pipes = scene.Elements.Where(e => e.Kind == "Line").ToArray();
            // 7 water pipes, each tied to the water point class SSPOINT_QDGX.
            Assert.Equal(7, pipes.Count(p => p.LayerName == "给水管线" && p.PointLayerName == "SSPOINT_QDGX"));
            Assert.Equal(8, pipes.Count(p => p.LayerName == "燃气管线" && p.PointLayerName == "TRPOINT_QDGX"));
            // The colour is a float array, so SequenceEqual compares its values rather than the
            // array reference.
            Assert.Contains(pipes, p => p.LayerName == "燃气管线" && p.StartPointID == "Q9" && p.EndPointID == "Q10" && p.Color.SequenceEqual(new float[] { 255, 0, 255 }));
        }

        [Fact]
        public void Scene_OfAGasClassWithoutTheMaterialField_DrawsItsPipes()
        {
            // The field deletion below changes the SDE data on disk. PutBack in the finally block
            // restores it even when an assert fails.
            var kept = ProgramStart.KeepDatabases();
            try
            {
                user.Ribbon("打开默认地图");
                user.ShowMap();
                // The gas lines kept without 材质, which the scene reads and never uses.
                IFeatureClass gas = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.TRLINE_QDGX");
                // FindField gives the column index, get_Field turns it into the IField that
                // DeleteField needs.
                gas.DeleteField(gas.Fields.get_Field(gas.FindField("材质")));
                user.Ribbon("三维场景分析");
                using (Dialogs dialogs = new Dialogs(null))
                {
                    user.Drag(40000, 30400, 40400, 30000);
                    Assert.Empty(dialogs.Messages);
                }
                AxDCIScene scene = (AxDCIScene)typeof(frmPipeScene2).GetField("axDCIScene1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Application.OpenForms.OfType<frmPipeScene2>().Single());
                // The same 8 gas pipes as on the unchanged data, so a missing 材质 drops none of
                // them.
                Assert.Equal(8, scene.Elements.Count(e => e.Kind == "Line" && e.LayerName == "燃气管线"));
            }
            finally
            {
                ProgramStart.PutBack(kept);
            }
        }

        [Fact]
        public void Scene_OfAResidentialBlockOfManyVertices_BuildsItsBoxAndThePipes()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            // A layer 居民地（面） added to the map: one block of 2 storeys, a round outline of 300 vertices inside the dragged area.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "pipe3d" + Guid.NewGuid().ToString("N"), null, 0);
            IFieldsEdit fields = new FieldsClass();
            IFieldEdit shape = new FieldClass();
            shape.Name_2 = "Shape";
            shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDefEdit def = new GeometryDefClass();
            def.GeometryType_2 = esriGeometryType.esriGeometryPolygon;
            shape.GeometryDef_2 = def;
            fields.AddField(shape);
            IFieldEdit storeys = new FieldClass();
            storeys.Name_2 = "LAYER";
            storeys.Type_2 = esriFieldType.esriFieldTypeString;
            fields.AddField(storeys);
            IFeatureClass blocks = ((IFeatureWorkspace)((IName)name).Open()).CreateFeatureClass("居民地（面）", fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
            IPointCollection outline = new PolygonClass();
            object missing = Type.Missing;
            for (int i = 0; i < 300; i++)
            {
                IPoint p = new PointClass();
                // The angle i·π/150 for i from 0 to 299 runs from 0 to just under 2π. The outline
                // is a circle of radius 20 around (40300, 30300), spanning 40280 to 40320 in x,
                // well inside the drag. For example, i = 75 gives (40300, 30320).
                p.PutCoords(40300 + 20 * Math.Cos(i * Math.PI / 150), 30300 + 20 * Math.Sin(i * Math.PI / 150));
                // Type.Missing for both the before and after arguments appends each point at the
                // end of the outline.
                outline.AddPoint(p, ref missing, ref missing);
            }
            IFeature block = blocks.CreateFeature();
            block.Shape = (IGeometry)outline;
            // The LAYER field is a string, so the storey count is stored as the text "2".
            block.set_Value(blocks.FindField("LAYER"), "2");
            block.Store();
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = blocks;
            layer.Name = "居民地（面）";
            // Index 0 places the block layer at the top of the map's layers.
            user.Map.AddLayer(layer, 0);

            user.Ribbon("三维场景分析");
            using (Dialogs dialogs = new Dialogs(null))
            {
                user.Drag(40000, 30400, 40400, 30000);
                Assert.Empty(dialogs.Messages);
            }
            AxDCIScene scene = (AxDCIScene)typeof(frmPipeScene2).GetField("axDCIScene1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Application.OpenForms.OfType<frmPipeScene2>().Single());
            SceneElement box = scene.Elements.Single(e => e.Kind == "Box");
            // At least as many X coordinates as the outline has vertices, so the box keeps the
            // whole 300-vertex outline.
            Assert.True(box.X.Length >= 300);
            Assert.Equal(7, scene.Elements.Count(e => e.Kind == "Line" && e.LayerName == "给水管线"));
        }

        [Fact]
        public void Scene_RightClickOnAPipe_ShowsItsAttributes()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("三维场景分析");
            // No Dialogs wrapper here, so this test does not check for messages.
            user.Drag(40000, 30400, 40400, 30000);
            frmPipeScene2 shown = Application.OpenForms.OfType<frmPipeScene2>().Single();
            AxDCIScene scene = (AxDCIScene)typeof(frmPipeScene2).GetField("axDCIScene1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown);

            // a right click halfway along the water branch J6-J7 (x 40197, y 30200 to 30300), then along the rain inlet Y4-Y2
            // (40080 30040 to 40100 30092), where the scene draws them
            Func<double, double, string[]> pick = (x, y) =>
            {
                // The scene's private ToScreen converts the map point to a control pixel, so the
                // click lands where that point is drawn.
                System.Drawing.PointF at = (System.Drawing.PointF)typeof(AxDCIScene).GetMethod("ToScreen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scene, new object[] { x, y });
                // Calling Control.OnMouseDown through reflection delivers the right click straight
                // to the scene, without real mouse input.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scene, new object[] { new MouseEventArgs(MouseButtons.Right, 1, (int)at.X, (int)at.Y, 0) });
                // The attribute grid's data source is an ArrayList of Row entries, read after the
                // click has filled it.
                System.Collections.ArrayList rows = (System.Collections.ArrayList)((DevExpress.XtraGrid.GridControl)typeof(frmPipeScene2).GetField("gridControl2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown)).DataSource;
                // Keeps only the four checked fields, in the order the grid lists them.
                return rows.Cast<Row>().Where(r => new[] { "图层名称", "起点点号", "终点点号", "管径" }.Contains(r.FieldName)).Select(r => r.FieldName + " " + r.FieldValue).ToArray();
            };

            // the map layer found by its class's alias name (给水管线, 雨水管线), the line's fields read there
            Assert.Equal(new[] { "图层名称 给水管线", "起点点号 J6", "终点点号 J7", "管径 200" }, pick(40197.0, 30250.0));
            // (40090, 30066) is the midpoint of Y4-Y2: (40080 + 40100) / 2 and (30040 + 30092) /
            // 2. Likewise, (40197, 30250) is halfway along J6-J7.
            Assert.Equal(new[] { "图层名称 雨水管线", "起点点号 Y4", "终点点号 Y2", "管径 400" }, pick(40090.0, 30066.0));
        }
    }
}
