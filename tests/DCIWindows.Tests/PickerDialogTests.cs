using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCIWindows.Tests
{
    /// <summary>
    /// The picker dialogs as the commands of 010/014/023 open them: created on the map control's Object,
    /// their settings given, shown, then driven through their own handlers; the result is the geometry
    /// they hand back with SelectMessage. The host's state (Global.MapControl, SdeFeatureWorkspace, the
    /// version clause, the end-time field name, the Oracle connection) is set as the login sets it.
    /// </summary>
    public class PickerDialogTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private const string Current = "99999999999999";
        private readonly AxMapControl map = new AxMapControl();
        private readonly IFeatureWorkspace workspace;
        private readonly List<Form> forms = new List<Form>();

        public PickerDialogTests()
        {
            map.Size = new System.Drawing.Size(400, 400);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "dciwin" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            Global.SdeFeatureWorkspace = workspace;
            // As the connection step (021 DB_SDE_ConnClass) sets them from sysvalueset.
            ComClass.SdeSeverPre = "SDE.";
            ComClass.p_endtime = "ENDTIME";
            Global.CurVersionWhereClause = "(ENDTIME='" + Current + "' or ENDTIME is null)";
        }

        public void Dispose()
        {
            foreach (Form f in forms)
                f.Dispose();
        }

        private T Show<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Call(object form, string handler, EventArgs e = null)
        {
            form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private static IGeometry Line(double x1, double y1, double x2, double y2)
        {
            IPolyline line = new PolylineClass();
            line.FromPoint = Point(x1, y1);
            line.ToPoint = Point(x2, y2);
            return line;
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

        /// <summary>A feature class of the SDE workspace with a key field and ENDTIME, one feature per (key, shape).</summary>
        private IFeatureClass Class(string name, esriGeometryType type, string keyField, params object[] keysAndShapes)
        {
            IFieldsEdit fields = new FieldsClass();
            foreach (object[] f in new[] { new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "SHAPE", esriFieldType.esriFieldTypeGeometry }, new object[] { keyField, esriFieldType.esriFieldTypeString }, new object[] { "ENDTIME", esriFieldType.esriFieldTypeString } })
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = (string)f[0];
                field.Type_2 = (esriFieldType)f[1];
                if (field.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = type;
                    field.GeometryDef_2 = def;
                }
                fields.AddField(field);
            }
            IFeatureClass fc = workspace.CreateFeatureClass("SDE." + name, fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            for (int i = 0; i < keysAndShapes.Length; i += 2)
            {
                IFeature f = fc.CreateFeature();
                f.Shape = (IGeometry)keysAndShapes[i + 1];
                f.set_Value(fc.FindField(keyField), keysAndShapes[i]);
                f.set_Value(fc.FindField("ENDTIME"), Current);
                f.Store();
            }
            return fc;
        }

        private void AddLayer(IFeatureClass fc, string name)
        {
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = fc;
            layer.Name = name;
            map.AddLayer(layer, 0);
        }

        /// <summary>
        /// The Oracle side of the sheet index TF500 (key TFH): IndexManageMent names it as the sheet index layer
        /// and its table lists sheets A1 and A2 with their object ids; the SDE class holds their outlines
        /// (A1 = 0..50 x 0..50, A2 = 50..100 x 0..50).
        /// </summary>
        private void SheetIndex()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllBytes(Path.Combine(dir, "zz_dciwindows_test.db"), new byte[0]);
            File.WriteAllBytes(Path.Combine(dir, "zz_dciwindows_test_sde.db"), new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZDCIWINTEST");
            con.Open();
            foreach (string s in new[] {
                // The SDE owner's tables: another SQLite file attached under the owner's name.
                "attach database '" + Path.Combine(dir, "zz_dciwindows_test_sde.db") + "' as SDE",
                "create table IndexManageMent (INDEXNAME varchar(50), LAYERNAME varchar(50), LAYERCHINAME varchar(50), FIELDNAME varchar(50), DATABASEID varchar(10))",
                "insert into IndexManageMent values ('图幅号索引定位', 'TF500', '1:500图幅', 'TFH', '1')",
                "create table SDE.TF500 (OBJECTID integer, TFH varchar(20), ENDTIME varchar(20))",
                "insert into SDE.TF500 values (1, 'A1', '" + Current + "')",
                "insert into SDE.TF500 values (2, 'A2', null)" })
                new OracleCommand(s, con).ExecuteNonQuery();
            DbUtil.GetInstance.SetOraCon(con);
            Class("TF500", esriGeometryType.esriGeometryPolygon, "TFH", "A1", Box(0, 0, 50, 50), "A2", Box(50, 0, 100, 50));
        }

        [Fact]
        public void SheetPicker_ClipHandsBackTheUnionOfTheTypedSheets()
        {
            SheetIndex();
            Form_TFQuery form = new Form_TFQuery((IMapControlDefault)map.Object);
            form.OkButtonName = "输出(&T)";
            IGeometry result = null;
            form.SelectMessage += () => result = form.ResultGeometry;
            Show(form);

            Assert.Equal(new[] { "A1", "A2" }, Field<CheckedListBox>(form, "checkedList_TF").Items.Cast<object>().Select(Convert.ToString).ToArray());
            Field<TextBox>(form, "textBox_TF").Text = "A1,A2,";
            Call(form, "simpleButton_Clip_Click");

            Assert.NotNull(result);
            Assert.Equal(5000, ((IArea)result).Area, 6);
            Assert.Equal(100, result.Envelope.Width, 6);
        }

        [Fact]
        public void SheetPicker_ARectangleOnTheMapTypesTheSheetsItCrosses()
        {
            SheetIndex();
            Form_TFQuery form = Show(new Form_TFQuery((IMapControlDefault)map.Object));
            IEnvelope drawn = new EnvelopeClass();
            drawn.PutCoords(60, 10, 70, 20);

            form.GetType().GetMethod("GetIndexByMouseDown", Any).Invoke(form, new object[] { drawn });

            Assert.Equal("A2", Field<TextBox>(form, "textBox_TF").Text);
        }

        private Form_XMQuery ProjectPicker()
        {
            AddLayer(Class("XM", esriGeometryType.esriGeometryPolygon, "XMMC", "中山路改造工程", Box(10, 10, 20, 20), "北京路排水工程", Box(30, 30, 40, 40)), "项目");
            Form_XMQuery form = new Form_XMQuery((IMapControlDefault)map.Object);
            form.FeatureClassName = "XM";
            form.KeyFieldName = "XMMC";
            form.FormName = "项目查询";
            return Show(form);
        }

        [Fact]
        public void ProjectPicker_TypedInitialsFindTheProject_ApplyHandsBackItsShape()
        {
            Form_XMQuery form = ProjectPicker();
            IGeometry result = null;
            form.SelectMessage += () => result = form.ResultGeometry;

            Field<DevExpress.XtraEditors.TextEdit>(form, "textEdit_Query").Text = "zsl";
            ListView list = Field<ListView>(form, "listView_QueryResult");
            Assert.Equal(new[] { "中山路改造工程" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            list.Items[0].Selected = true;
            list.Items[0].Focused = true;
            Call(form, "simpleButton_Apply_Click");

            Assert.Equal("中山路改造工程", form.m_selCurProj);
            Assert.Equal(100, ((IArea)result).Area, 6);
            Assert.Equal(10, result.Envelope.XMin, 6);
        }

        [Fact]
        public void ProjectPicker_ChineseTextIsMatchedInTheName()
        {
            Form_XMQuery form = ProjectPicker();

            Field<DevExpress.XtraEditors.TextEdit>(form, "textEdit_Query").Text = "排水";

            Assert.Equal(new[] { "北京路排水工程" }, Field<ListView>(form, "listView_QueryResult").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        [Fact]
        public void ProjectPicker_WithoutItsLayerAsksForItInsteadOfFailing()
        {
            Form_XMQuery form = new Form_XMQuery((IMapControlDefault)map.Object);
            form.FeatureClassName = "XM";
            form.KeyFieldName = "XMMC";
            using (Dialogs dialogs = new Dialogs(null))
            {
                Show(form);
                Assert.Equal(new[] { "请加载相应的图层，以作分析！" }, dialogs.Messages.ToArray());
            }
        }

        /// <summary>中山路 in two pieces along y = 50, crossed at (50,50) by 北京路 along x = 50; 人民路 far off.</summary>
        private Form_RoadQuery RoadPicker(List<IGeometry> results)
        {
            AddLayer(Class("ROAD", esriGeometryType.esriGeometryPolyline, "ROADNAME", "中山路", Line(0, 50, 50, 50), "中山路", Line(50, 50, 100, 50), "北京路", Line(50, 0, 50, 100), "人民路", Line(0, 90, 20, 90)), "道路");
            Form_RoadQuery form = new Form_RoadQuery((IMapControlDefault)map.Object);
            form.RoadLayerName = "road";
            form.KeyFieldName = "ROADNAME";
            form.CaptionLabel = "道路查询";
            form.SelectMessage += () => results.Add(form.ResultGeometry);
            Show(form);
            Field<DevExpress.XtraEditors.TextEdit>(form, "textEdit_Query").Text = "zsl";
            Call(form, "simpleButton_Query_Click");
            return form;
        }

        private static MouseEventArgs At(ListViewItem item)
        {
            item.Selected = true;
            item.Focused = true;
            return new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 2, item.Bounds.Y + 2, 0);
        }

        [Fact]
        public void RoadPicker_ChosenRoadListsItsCrossingRoads()
        {
            Form_RoadQuery form = RoadPicker(new List<IGeometry>());
            ListView roads = Field<ListView>(form, "listView_QueryResult");
            Assert.Equal(new[] { "中山路" }, roads.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            Call(form, "listView_QueryResult_MouseDown", At(roads.Items[0]));

            Assert.Equal(100, ((IPolyline)form.RoadGeometry).Length, 6);
            Assert.Equal(new[] { "北京路" }, Field<ListView>(form, "listView_JCK").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        [Fact]
        public void RoadPicker_ApplyOnARoadGivesTheBufferOfTheWholeRoad()
        {
            List<IGeometry> results = new List<IGeometry>();
            Form_RoadQuery form = RoadPicker(results);
            ListView roads = Field<ListView>(form, "listView_QueryResult");

            Call(form, "listView_QueryResult_MouseDown", At(roads.Items[0]));
            Call(form, "simpleButton_Apply_Click");

            // Both pieces of 中山路 (0..100 along y = 50) buffered by 40.
            IEnvelope box = results.Single().Envelope;
            Assert.Equal(new[] { -40.0, 10.0, 140.0, 90.0 }, new[] { box.XMin, box.YMin, box.XMax, box.YMax }.Select(v => Math.Round(v, 6)).ToArray());
        }
    }
}
