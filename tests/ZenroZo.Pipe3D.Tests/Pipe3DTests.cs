using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxGaltaVia;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.Pipe3D.Tests
{
    /// <summary>
    /// SceneAnanlyse3DTool as the framework joins it: created, OnCreate with the map control's Object as hook,
    /// clicked, then a rectangle dragged on the map (0..100 on 400 x 400 pixels); the 3D form it opens is read:
    /// the elements its scene (the stand-in stubs/AxGaltaVia) was given, its layer tree and attribute grid.
    /// The pipe layer 给水管线 (class JSLINE_GX, alias 给水管线) holds pipe 1 from P1 (40,50) to P2 (60,50),
    /// 管径 300, elevations 1.5 and 1.2, and pipe 2 far outside the rectangle; the Oracle side holds the pipe
    /// colours, the layer tables and the point table SDE.JSPOINT_GX (P1 a 三通, P2 a 阀门井).
    /// </summary>
    public class Pipe3DTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly AxMapControl map = new AxMapControl();

        public Pipe3DTests()
        {
            map.Size = new System.Drawing.Size(400, 400);
            map.CreateControl();
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            // As the connection step (021 DB_SDE_ConnClass) sets it from sysvalueset SDEPreStr.
            ComStructEnumLib.ComClass.SdeSeverPre = "SDE.";
            OpenDb();
            AddPipeLayer();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.OfType<frmPipeScene2>().ToArray())
                f.Close();
        }

        private static void OpenDb()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllBytes(Path.Combine(dir, "zz_pipe3d_test.db"), new byte[0]);
            File.WriteAllBytes(Path.Combine(dir, "zz_pipe3d_test_sde.db"), new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZPIPE3DTEST");
            con.Open();
            foreach (string s in new[]
            {
                // The SDE owner's tables: another SQLite file attached under the owner's name.
                "attach database '" + Path.Combine(dir, "zz_pipe3d_test_sde.db") + "' as SDE",
                "create table 管线定义表 (编码 int, 描述 varchar(50), RGB颜色 varchar(20))",
                "insert into 管线定义表 values (1, '给水', '0,0,255')",
                "create table layerlist (LAYERFULLNAME varchar(50), LAYERENGNAME varchar(50), LAYERCHNNAME varchar(50), DATABASEID varchar(10), TYPE varchar(2))",
                "insert into layerlist values ('JSLINE_GX', 'JSLINE', '给水管线', '1', 'L')",
                "create table pipekind (LAYERFULLNAME varchar(50), PIPEKIND varchar(20), PIPEKINDCODE varchar(10), PARENTKINDE varchar(20), PARENTCODE varchar(10))",
                "insert into pipekind values ('JSLINE_GX', '给水', 'JS', '给水', 'JS')",
                "create table fieldlist (LAYERENGNAME varchar(50), DATABASEID varchar(10), FIELDENGNAME varchar(50), FIELDCHNNAME varchar(50), STDFIELDNAME varchar(50))",
                "create table SDE.JSPOINT_GX (管点编号 varchar(20), Y坐标 double, X坐标 double, 地面高程 double, 特征 varchar(20), 附属物 varchar(20), ObjectID int)",
                "insert into SDE.JSPOINT_GX values ('P1', 40, 50, 20, '三通', '', 1)",
                "insert into SDE.JSPOINT_GX values ('P2', 60, 50, 20, '直线点', '阀门井', 2)",
            })
                new OracleCommand(s, con).ExecuteNonQuery();
            DbUtil.GetInstance.SetOraCon(con);
        }

        private static IPolyline Line(double x1, double y1, double x2, double y2)
        {
            IPointCollection line = new PolylineClass();
            IPoint a = new PointClass(); a.PutCoords(x1, y1);
            IPoint b = new PointClass(); b.PutCoords(x2, y2);
            object missing = Type.Missing;
            line.AddPoint(a, ref missing, ref missing);
            line.AddPoint(b, ref missing, ref missing);
            return (IPolyline)line;
        }

        private void AddPipeLayer()
        {
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "pipe3d" + Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace workspace = (IFeatureWorkspace)((IName)name).Open();
            IFieldsEdit fields = new FieldsClass();
            foreach (object[] f in new[]
            {
                new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "Shape", esriFieldType.esriFieldTypeGeometry },
                new object[] { "起点点号", esriFieldType.esriFieldTypeString }, new object[] { "终点点号", esriFieldType.esriFieldTypeString },
                new object[] { "管径", esriFieldType.esriFieldTypeString }, new object[] { "材质", esriFieldType.esriFieldTypeString },
                new object[] { "起点高程", esriFieldType.esriFieldTypeDouble }, new object[] { "终点高程", esriFieldType.esriFieldTypeDouble },
            })
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = (string)f[0];
                field.Type_2 = (esriFieldType)f[1];
                if (field.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
                    field.GeometryDef_2 = def;
                }
                fields.AddField(field);
            }
            IFeatureClass pipes = workspace.CreateFeatureClass("JSLINE_GX", fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
            ((IClassSchemaEdit)pipes).AlterAliasName("给水管线");
            AddPipe(pipes, Line(40, 50, 60, 50), "P1", "P2", 1.5, 1.2);
            AddPipe(pipes, Line(300, 300, 310, 300), "P8", "P9", 1.0, 1.0);
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = pipes;
            layer.Name = "给水管线";
            map.AddLayer(layer, 0);
        }

        private static void AddPipe(IFeatureClass pipes, IPolyline shape, string from, string to, double z1, double z2)
        {
            IFeature pipe = pipes.CreateFeature();
            pipe.Shape = shape;
            pipe.set_Value(pipes.FindField("起点点号"), from);
            pipe.set_Value(pipes.FindField("终点点号"), to);
            pipe.set_Value(pipes.FindField("管径"), "300");
            pipe.set_Value(pipes.FindField("材质"), "PE");
            pipe.set_Value(pipes.FindField("起点高程"), z1);
            pipe.set_Value(pipes.FindField("终点高程"), z2);
            pipe.Store();
        }

        private void Pixel(double x, double y, out int px, out int py)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
        }

        /// <summary>Clicks the tool and drags a rectangle from map point (x1,y1) to (x2,y2); returns the form it opened.</summary>
        private frmPipeScene2 Drag(double x1, double y1, double x2, double y2, List<string> messages)
        {
            ITool tool = new SceneAnanlyse3DTool();
            ((ICommand)tool).OnCreate(map.Object);
            using (Dialogs dialogs = new Dialogs(null))
            {
                ((ICommand)tool).OnClick();
                int px, py;
                Pixel(x1, y1, out px, out py);
                tool.OnMouseDown(1, 0, px, py);
                tool.OnMouseMove(1, 0, px + 1, py + 1);
                Pixel(x2, y2, out px, out py);
                tool.OnMouseMove(1, 0, px, py);
                tool.OnMouseUp(1, 0, px, py);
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
            frmPipeScene2 form = Drag(30, 30, 70, 70, messages);

            Assert.Empty(messages);
            AxDCIScene scene = Field<AxDCIScene>(form, "axDCIScene1");
            // The scene shows the rectangle grown by its own size on each side.
            Assert.Equal(-10, scene.Extent.XMin, 0);
            Assert.Equal(110, scene.Extent.XMax, 0);
            SceneElement p1 = scene.Elements.Single(e => e.Kind == "Point" && e.PointID == "P1");
            Assert.Equal("JSPOINT_GX", p1.LayerName);
            Assert.Equal(new float[] { 40, 50, 3.0f }, p1.Vertex);
            Assert.True(p1.Visible);
            // P2 is a well: a well down to its ground elevation and a hidden point at its foot.
            SceneElement well = scene.Elements.Single(e => e.Kind == "Well");
            Assert.Equal("阀门井", well.SubName);
            Assert.Equal(2, well.ObjectID);
            Assert.False(scene.Elements.Single(e => e.Kind == "Point" && e.PointID == "P2").Visible);
            // Only the pipe inside the rectangle, in the colour of 给水 from 管线定义表, 0.3 wide (300 mm).
            SceneElement pipe = scene.Elements.Single(e => e.Kind == "Line");
            Assert.Equal("给水管线", pipe.LayerName);
            Assert.Equal(new[] { "JSPOINT_GX", "P1", "P2" }, new[] { pipe.PointLayerName, pipe.StartPointID, pipe.EndPointID });
            Assert.Equal(new float[] { 0, 0, 255 }, pipe.Color);
            Assert.Equal(0.3f, pipe.Width, 5);
            TreeView tree = Field<TreeView>(form, "treeView1");
            Assert.Equal("给水管线", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
        }

        [Fact]
        public void SceneTree_UncheckingThePipeLayer_HidesItsPipes()
        {
            frmPipeScene2 form = Drag(30, 30, 70, 70, new List<string>());
            AxDCIScene scene = Field<AxDCIScene>(form, "axDCIScene1");
            TreeView tree = Field<TreeView>(form, "treeView1");

            tree.Nodes[0].Nodes[0].Checked = false;

            Assert.False(scene.Elements.Single(e => e.Kind == "Line").Visible);
        }

        [Fact]
        public void ScenePick_OfAPipe_ShowsItsAttributesInTheGrid()
        {
            frmPipeScene2 form = Drag(30, 30, 70, 70, new List<string>());
            AxDCIScene scene = Field<AxDCIScene>(form, "axDCIScene1");
            SceneElement pipe = scene.Elements.Single(e => e.Kind == "Line");

            // What the scene raises for a right click on the pipe.
            form.GetType().GetMethod("axDCIScene1_SelectObject", Any).Invoke(form,
                new object[] { scene, new _IDCISceneEvents_SelectObjectEvent(pipe.LayerName, pipe.ObjectID) });

            IList rows = (IList)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl2").DataSource;
            Dictionary<string, object> values = rows.Cast<Row>().ToDictionary(r => r.FieldName, r => r.FieldValue);
            Assert.Equal("给水管线", values["图层名称"]);
            Assert.Equal("1", values["实体编码"]);
            Assert.Equal("P1", values["起点点号"]);
            Assert.Equal("300", values["管径"]);
        }
    }
}
