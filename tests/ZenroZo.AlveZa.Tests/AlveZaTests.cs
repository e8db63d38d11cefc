using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using Xunit;
using ZenroZo.FrameWork;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.AlveZa.Tests
{
    /// <summary>
    /// The query commands of part 014 on a map control showing 0..100 with a pipe line layer of two lines.
    /// </summary>
    public class AlveZaTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly AxMapControl map = new AxMapControl();
        private readonly IFeatureLayer lines;
        private readonly List<KeyValuePair<string, Control>> results = new List<KeyValuePair<string, Control>>();

        public AlveZaTests()
        {
            map.Size = new System.Drawing.Size(400, 400);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            Global.CurVersionWhereClause = "";
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "alveza" + Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace workspace = (IFeatureWorkspace)((IName)name).Open();
            IFieldsEdit fields = new FieldsClass();
            foreach (object[] f in new[] { new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "SHAPE", esriFieldType.esriFieldTypeGeometry }, new object[] { "管线编号", esriFieldType.esriFieldTypeString } })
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
            IFeatureClass fc = workspace.CreateFeatureClass("JSLINE", fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            foreach (object[] l in new[] { new object[] { "JS1", 10.0, 10.0, 30.0, 10.0 }, new object[] { "JS2", 60.0, 60.0, 90.0, 60.0 } })
            {
                IPolyline line = new PolylineClass();
                line.FromPoint = Point((double)l[1], (double)l[2]);
                line.ToPoint = Point((double)l[3], (double)l[4]);
                IFeature feature = fc.CreateFeature();
                feature.Shape = line;
                feature.set_Value(fc.FindField("管线编号"), l[0]);
                feature.Store();
            }
            lines = new FeatureLayerClass();
            lines.FeatureClass = fc;
            lines.Name = "给水管线";
            map.AddLayer(lines, 0);
            SQLStatics.ReturnResult += OnResult;
        }

        public void Dispose()
        {
            SQLStatics.ReturnResult -= OnResult;
            Global.g_SelectOption = dciSelectOption.AllLayers;
            Global.QueryGeometry = null;
        }

        private void OnResult(string name, Control control)
        {
            results.Add(new KeyValuePair<string, Control>(name, control));
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private static IGeometry Box(double x1, double y1, double x2, double y2)
        {
            IPointCollection box = new PolygonClass();
            object missing = Type.Missing;
            foreach (IPoint p in new[] { Point(x1, y1), Point(x1, y2), Point(x2, y2), Point(x2, y1) })
                box.AddPoint(p, ref missing, ref missing);
            ((IPolygon)box).Close();
            return (IGeometry)box;
        }

        /// <summary>Created the way the framework creates a ribbon command: from the plug-in file by class name.</summary>
        private ICommand Create(string className)
        {
            Assembly assembly = Assembly.LoadFrom(typeof(SQLStatics).Assembly.Location);
            ICommand command = (ICommand)assembly.CreateInstance(className);
            command.OnCreate(map.Object);
            return command;
        }

        [Fact]
        public void ClearQueryCommand_DropsTheQueryShape()
        {
            Global.QueryGeometry = Box(0, 0, 50, 50);
            ICommand command = Create("ZenroZo.AlveZa.ClearQueryCommand");
            command.OnClick();
            Assert.Null(Global.QueryGeometry);
        }

        [Fact]
        public void CurrentLayerQuery_ListsTheLayersRowsInsideTheShape()
        {
            // As PipeLineRect/PipeLineRect2 query in "current layer only" mode once a shape is drawn.
            new SQLStatics().SearchRecords(Box(0, 0, 50, 50), false, lines, (IMapControlDefault)map.Object, "矩形选择查询");

            KeyValuePair<string, Control> result = Assert.Single(results);
            Assert.Equal("矩形选择查询", result.Key);
            TreeView tree = (TreeView)typeof(ResultControl3).GetField("treeView1", Any).GetValue(result.Value);
            TreeNode kind = Assert.Single(tree.Nodes.Cast<TreeNode>());
            Assert.Equal("给水", kind.Text);
            TreeNode layer = Assert.Single(kind.Nodes.Cast<TreeNode>());
            Assert.Equal("给水管线(1)", layer.Text);
            DataTable table = (DataTable)layer.Tag;
            Assert.Equal("JS1", table.Rows[0]["管线编号"]);
        }
    }
}
