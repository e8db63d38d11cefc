using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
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
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.ElementTools.Tests
{
    /// <summary>
    /// The tools of part 009 as the framework joins them: created, OnCreate with the map control's Object as
    /// hook, then made current and driven with mouse and key events at map points (the map shows 0..100 on
    /// 400 x 400 pixels), reading the map's graphics afterwards.
    /// </summary>
    public class ElementToolsTests
    {
        private readonly AxMapControl map = new AxMapControl();
        private readonly List<string> messages = new List<string>();

        public ElementToolsTests()
        {
            map.Size = new System.Drawing.Size(400, 400);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            // As the main window sets them (024 MainForm).
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            Global.OutputMessageEvent += (s, m) => messages.Add(m);
        }

        private T Create<T>(int subType = 0) where T : ICommand, new()
        {
            T tool = new T();
            if (subType != 0)
                ((ICommandSubType)tool).SetSubType(subType);
            tool.OnCreate(map.Object);
            return tool;
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private void Pixel(double x, double y, out int px, out int py)
        {
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(Point(x, y), out px, out py);
        }

        private void Down(ITool tool, double x, double y)
        {
            int px, py;
            Pixel(x, y, out px, out py);
            tool.OnMouseDown(1, 0, px, py);
        }

        private void Up(ITool tool, double x, double y)
        {
            int px, py;
            Pixel(x, y, out px, out py);
            tool.OnMouseUp(1, 0, px, py);
        }

        private List<IElement> Elements()
        {
            List<IElement> list = new List<IElement>();
            IGraphicsContainer gc = map.ActiveView.GraphicsContainer;
            gc.Reset();
            for (IElement e = gc.Next(); e != null; e = gc.Next())
                list.Add(e);
            return list;
        }

        private static string Name(IElement e)
        {
            return ((IElementProperties)e).Name;
        }

        private static IPolyline Line(double x1, double y1, double x2, double y2)
        {
            IPolyline line = new PolylineClass();
            line.FromPoint = Point(x1, y1);
            line.ToPoint = Point(x2, y2);
            return line;
        }

        /// <summary>A flag label as FlagAttributeTool leaves it: its group (a box and a text) and its leader line.</summary>
        private void AddFlag()
        {
            IGroupElement group = new GroupElementClass();
            IPointCollection box = new PolygonClass();
            object missing = Type.Missing;
            foreach (double[] xy in new[] { new[] { 65.0, 60.0 }, new[] { 65.0, 70.0 }, new[] { 75.0, 70.0 }, new[] { 75.0, 60.0 } })
                box.AddPoint(Point(xy[0], xy[1]), ref missing, ref missing);
            ((IPolygon)box).Close();
            group.AddElement(Global.AddPolygonElement((IPolygon)box, "", 255, null, 1, null));
            group.AddElement(Global.AddTextElement(Point(66, 68), "给水 300.50", "", 8, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true));
            ((IElementProperties)group).Name = "RefFlagLaberGroup_1";
            map.ActiveView.GraphicsContainer.AddElement((IElement)group, 0);
            map.ActiveView.GraphicsContainer.AddElement(Global.AddLineElement(Line(10, 10, 65, 70), "TowLineRefFlagLaberGroup_1", ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid, 1, null), 0);
        }

        [Fact]
        public void DistanceTool_LabelsEachSegmentAndTheTotal()
        {
            DisTanceToolNew tool = Create<DisTanceToolNew>(1);
            Down(tool, 10, 10);
            Down(tool, 40, 50);
            Down(tool, 40, 90);
            tool.OnDblClick();

            List<IElement> all = Elements();
            Assert.All(all, e => Assert.Equal("CELIANG", Name(e)));
            Assert.Equal(new[] { "50.00 米", "40.00 米", "总距离：90.00 米" }, all.OfType<ITextElement>().Select(t => t.Text).ToArray());
            Assert.Equal("当前距离:40.00米,总距离:90.00米", messages.Last());
        }

        [Fact]
        public void AreaTool_LabelsThePolygonArea()
        {
            AreaToolNew tool = Create<AreaToolNew>(1);
            Down(tool, 10, 10);
            Down(tool, 50, 10);
            Down(tool, 50, 40);
            tool.OnDblClick();

            Assert.Equal("面积:600.00平方米", messages.Last());
            ITextElement label = Elements().OfType<ITextElement>().Single();
            Assert.Equal("面积 :  600.00 平方米", label.Text);
            Assert.Equal(30, ((IPoint)((IElement)label).Geometry).X, 6);
        }

        [Fact]
        public void PointElementTool_AddsAMarkAtTheClick()
        {
            PointElementTool tool = Create<PointElementTool>();
            Down(tool, 20, 30);

            IElement mark = Elements().Single();
            Assert.Equal("GeoElement", Name(mark));
            Assert.Equal(20, ((IPoint)mark.Geometry).X, 6);
            Assert.Equal(30, ((IPoint)mark.Geometry).Y, 6);
        }

        [Fact]
        public void CleanCL_RemovesOnlyMeasurements()
        {
            DisTanceToolNew measure = Create<DisTanceToolNew>(2);
            Down(measure, 10, 10);
            Down(measure, 40, 50);
            Down(measure, 40, 90);
            measure.OnDblClick();
            Down(Create<PointElementTool>(), 20, 30);

            Create<CleanCL>().OnClick();

            Assert.Equal(new[] { "GeoElement" }, Elements().Select(Name).ToArray());
        }

        [Fact]
        public void DeleteAllElements_ClearsTheMapsGraphicsAndFlagCount()
        {
            AddFlag();
            Global.ScaleElementCount = 1;

            Create<DeleteAllElementsClass>().OnClick();

            Assert.Empty(Elements());
            Assert.Equal(0, Global.ScaleElementCount);
        }

        [Fact]
        public void MoveElementTool_DragsAFlagWithItsLeader_AndDeleteRemovesBoth()
        {
            AddFlag();
            Global.ScaleElementCount = 1;
            MoveElementTool tool = Create<MoveElementTool>();

            Down(tool, 70, 65);
            Up(tool, 80, 75);

            IElement group = Elements().Single(e => Name(e) == "RefFlagLaberGroup_1");
            Assert.Equal(75, group.Geometry.Envelope.XMin, 6);
            IPolyline leader = (IPolyline)Elements().Single(e => Name(e) == "TowLineRefFlagLaberGroup_1").Geometry;
            Assert.Equal(75, leader.ToPoint.X, 6);
            Assert.Equal(80, leader.ToPoint.Y, 6);
            Assert.Equal(10, leader.FromPoint.X, 6);

            tool.OnKeyDown(46, 0);
            Assert.Empty(Elements());
            Assert.Equal(0, Global.ScaleElementCount);
        }

        [Fact]
        public void SaveAndReadElements_RoundTripASelectedFlagThroughABlbFile()
        {
            AddFlag();
            IGraphicsContainerSelect selection = (IGraphicsContainerSelect)map.Map;
            selection.SelectElement(Elements().Single(e => Name(e) == "RefFlagLaberGroup_1"));
            string file = Path.Combine(Path.GetTempPath(), "marks" + Guid.NewGuid().ToString("N") + ".blb");
            using (Dialogs dialogs = new Dialogs(file))
            {
                Create<SaveElementCommand>().OnClick();
                Assert.Contains("保存成功！", dialogs.Messages);
            }
            map.ActiveView.GraphicsContainer.DeleteAllElements();

            using (new Dialogs(file))
                Create<ReadElementCommand>().OnClick();

            List<IElement> back = Elements();
            Assert.Equal(new[] { "TowLineRefFlagLaberGroup_1", "RefFlagLaberGroup_1" }, back.Select(Name).ToArray());
            IGroupElement group = (IGroupElement)back[1];
            Assert.Equal("给水 300.50", ((ITextElement)group.get_Element(1)).Text);
            Assert.Equal(65, group.get_Element(0).Geometry.Envelope.XMin, 6);
            Assert.Equal(70, ((IPolyline)back[0].Geometry).ToPoint.Y, 6);
        }

        [Fact]
        public void ElementPropertyTool_EditsTheClickedText()
        {
            map.ActiveView.GraphicsContainer.AddElement(Global.AddTextElement(Point(50, 50), "旧标注", "GeoElement", 8, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true), 0);
            ElementPropertyClass tool = Create<ElementPropertyClass>();
            using (new Dialogs(null, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "新标注";
                f.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            }))
                Down(tool, 50, 50);

            Assert.Equal("新标注", ((ITextElement)Elements().Single()).Text);
        }

        /// <summary>
        /// Gives DbUtil a fresh database of the Oracle stand-in (see App.config) with a line layer's field
        /// information, its pipe kind and the label field settings, as the login gives it the Oracle one.
        /// </summary>
        private static void OpenDb(params string[] sql)
        {
            File.WriteAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_elementtools_test.db"), new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZELEMTEST");
            con.Open();
            foreach (string s in new[]
            {
                "create table layerlist (LAYERFULLNAME varchar(50), LAYERENGNAME varchar(50), LAYERCHNNAME varchar(50), DATABASEID varchar(10), TYPE varchar(2), FIELDINFO varchar(200))",
                "insert into layerlist values ('JSLINE_GX', 'JSLINE', '给水管线', '1', 'L', 'GJ,DB,8;CZ,C,20')",
                "create table pipekind (LAYERFULLNAME varchar(50), PIPEKIND varchar(20), PIPEKINDCODE varchar(10), PARENTKINDE varchar(20), PARENTCODE varchar(10))",
                "insert into pipekind values ('JSLINE_GX', '给水', 'JS', '给水', 'JS')",
                "create table pipe_laberfield (sysuser varchar(20), Type varchar(10), CQDefault varchar(10), FIELD varchar(20), CHNNAME varchar(20))",
                "insert into pipe_laberfield values ('原始', '线', 'TRUE', 'GJ', '管径')",
                "insert into pipe_laberfield values ('原始', '线', 'TRUE', 'CZ', '材质')",
            }.Concat(sql))
                new OracleCommand(s, con).ExecuteNonQuery();
            DbUtil.GetInstance.SetOraCon(con);
            Global.CurUser = new ZenroZo.Security.User { UserName = "tester" };
        }

        /// <summary>A visible layer JSLINE_GX holding one pipe from (0,50) to (100,50), 管径 300.5, 材质 PE.</summary>
        private void AddPipeLayer()
        {
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "flagtest" + Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace workspace = (IFeatureWorkspace)((IName)name).Open();
            IFieldsEdit fields = new FieldsClass();
            foreach (object[] f in new[] { new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "Shape", esriFieldType.esriFieldTypeGeometry }, new object[] { "GJ", esriFieldType.esriFieldTypeDouble }, new object[] { "CZ", esriFieldType.esriFieldTypeString } })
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
            IFeature pipe = pipes.CreateFeature();
            pipe.Shape = Line(0, 50, 100, 50);
            pipe.set_Value(pipes.FindField("GJ"), 300.5);
            pipe.set_Value(pipes.FindField("CZ"), "PE");
            pipe.Store();
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = pipes;
            layer.Name = "JSLINE_GX";
            map.AddLayer(layer, 0);
        }

        [Fact]
        public void FlagAttributeTool_LabelsThePipesCrossedByTheLine()
        {
            OpenDb();
            AddPipeLayer();
            FlagAttributeTool tool = Create<FlagAttributeTool>();

            Down(tool, 50, 40);
            Down(tool, 50, 60);
            Down(tool, 70, 80);

            List<IElement> all = Elements();
            Assert.Equal(new[] { "FixedRefFlagLaberGroup_1", "TowLineRefFlagLaberGroup_1", "RefFlagLaberGroup_1" }, all.Select(Name).ToArray());
            IPolyline analysis = (IPolyline)((IGroupElement)all[0]).get_Element(0).Geometry;
            Assert.Equal(50, analysis.FromPoint.Y, 6);
            IGroupElement label = (IGroupElement)all[2];
            string header = ((ITextElement)label.get_Element(1)).Text;
            string row = ((ITextElement)label.get_Element(2)).Text;
            Assert.Equal(new[] { "类型", "管径", "材质" }, header.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // A field of FIELDINFO type DB shows two decimals.
            Assert.Equal(new[] { "给水", "300.50", "PE" }, row.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void FlagAttributeSet_SavesTheUsersFields_WhichTheFlagToolThenShows()
        {
            OpenDb();
            AddPipeLayer();
            using (new Dialogs(null, f =>
            {
                CheckedListBox list = f.Controls.OfType<CheckedListBox>().Single();
                list.SetItemChecked(0, false);
                f.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            }))
                Create<FlagAttributeSetCommand>().OnClick();

            FlagAttributeTool tool = Create<FlagAttributeTool>();
            Down(tool, 50, 40);
            Down(tool, 50, 60);
            Down(tool, 70, 80);

            IGroupElement label = (IGroupElement)Elements().Single(e => Name(e) == "RefFlagLaberGroup_1");
            Assert.Equal(new[] { "给水", "PE" }, ((ITextElement)label.get_Element(2)).Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
