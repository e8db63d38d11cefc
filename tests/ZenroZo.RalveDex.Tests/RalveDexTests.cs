/*
 * Hosts a real AxMapControl on a shown 400 × 400 form whose extent is 0..100, so one map unit is
 * about four pixels. The map is published through Global before each test, because the tools and
 * commands read it from there, and test parallelization is switched off for that shared state.
 * Create builds a tool and hooks it to the map as the framework does. Mouse turns map coordinates
 * into pixels, and DragWhileTracking plays the mouse events from a timer while a tool blocks in
 * its rubber-band tracking. Each test then reads the map's clip geometry, layers or graphics.
 */
using System;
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

namespace ZenroZo.RalveDex.Tests
{
    /// <summary>
    /// The clip ("调图") tools and commands of part 011 as the framework joins them: created, OnCreate with the
    /// map control's Object as hook, clicked or driven with the mouse on a shown map (0..100 on 400 x 400
    /// pixels); the map's clip, layers and graphics are read afterwards.
    /// </summary>
    public class RalveDexTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly AxMapControl map = new AxMapControl();

        public RalveDexTests()
        {
            // A square window matches the square 0..100 extent, so the extent is not widened on
            // either axis.
            form.ClientSize = new System.Drawing.Size(400, 400);
            map.Dock = DockStyle.Fill;
            form.Controls.Add(map);
            // The form is shown and its messages pumped before the extent is set, so the map has
            // its window and size when the extent is fitted.
            form.Show();
            Application.DoEvents();
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            // Cleared so that no feature layer chosen in an earlier test is seen by this one.
            Global.CurrentFeatureLayer = null;
        }

        public void Dispose()
        {
            // Disposing the form also disposes the map control it contains.
            form.Dispose();
        }

        private T Create<T>() where T : ICommand, new()
        {
            T cmd = new T();
            // The hook is the control's Object, the same one stored in Global.MapControl.
            cmd.OnCreate(map.Object);
            return cmd;
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private MouseEventArgs Mouse(double x, double y)
        {
            int px, py;
            // Uses the map's current display transformation; with the 0..100 extent on 400 pixels,
            // (10, 10) becomes about (40, 360), as the screen y axis points down.
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(Point(x, y), out px, out py);
            return new MouseEventArgs(MouseButtons.Left, 1, px, py, 0);
        }

        private void Raise(string handler, MouseEventArgs e)
        {
            // Calls Control's protected On… handler on the ActiveX host so the map raises its
            // mouse events as for real input.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(map, new object[] { e });
        }

        /// <summary>A drag on the map from (x1, y1) to (x2, y2), played while the tool waits in its Track call.</summary>
        private void DragWhileTracking(double x1, double y1, double x2, double y2, Action track)
        {
            // A Windows Forms timer ticks on this thread, so it can only fire while the blocked
            // track call pumps messages.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                // Stopped on the first tick so the drag is played only once.
                timer.Stop();
                Raise("OnMouseDown", Mouse(x1, y1));
                Raise("OnMouseMove", Mouse(x2, y2));
                Raise("OnMouseUp", Mouse(x2, y2));
            };
            timer.Start();
            // Returns once the played mouse-up ends the tracking; the timer is disposed only after
            // that.
            track();
            timer.Dispose();
        }

        private void DragRectangle(RectangleTool tool, int shift, double x1, double y1, double x2, double y2)
        {
            MouseEventArgs down = Mouse(x1, y1);
            // The tool gets button 1, the given shift state and the press point in pixels; the
            // rest of the drag comes from the timer.
            DragWhileTracking(x1, y1, x2, y2, () => tool.OnMouseDown(1, shift, down.X, down.Y));
        }

        private double ClipArea()
        {
            // Throws when no clip is set, so callers use it only after a clip has been made.
            return ((IArea)map.Map.ClipGeometry).Area;
        }

        private IFeatureLayer SheetIndex()
        {
            // A uniquely named in-memory workspace, so each call starts with an empty one.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "ralvedex" + Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace ws = (IFeatureWorkspace)((IName)name).Open();
            IFieldsEdit fields = new FieldsClass();
            IFieldEdit oid = new FieldClass();
            oid.Name_2 = "OBJECTID";
            oid.Type_2 = esriFieldType.esriFieldTypeOID;
            fields.AddField(oid);
            IFieldEdit shape = new FieldClass();
            shape.Name_2 = "SHAPE";
            shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDefEdit def = new GeometryDefClass();
            def.GeometryType_2 = esriGeometryType.esriGeometryPolygon;
            shape.GeometryDef_2 = def;
            fields.AddField(shape);
            // The class has only an object ID and a polygon shape, and no spatial reference.
            IFeatureClass fc = ws.CreateFeatureClass("INDEX500", fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            // Two 50 × 50 sheets side by side, x 0..50 and 50..100, each of area 2500, along y
            // 0..50.
            foreach (double x in new[] { 0.0, 50.0 })
            {
                IEnvelope env = new EnvelopeClass();
                env.PutCoords(x, 0, x + 50, 50);
                IPolygon sheet = new PolygonClass();
                ((ISegmentCollection)sheet).SetRectangle(env);
                IFeature f = fc.CreateFeature();
                f.Shape = sheet;
                f.Store();
            }
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = fc;
            layer.Name = "1:500图幅索引";
            map.AddLayer(layer, 0);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            // The extent is set back to 0..100 after the layer is added, so Mouse keeps the same
            // four-pixel scale.
            map.Extent = extent;
            return layer;
        }

        [Fact]
        public void RectangleTool_ClipsTheMapToTheDraggedRectangle()
        {
            RectangleTool tool = Create<RectangleTool>();
            // Dragging from (10, 10) to (40, 30); the zero-decimal asserts allow for the
            // quarter-unit rounding of one pixel.
            DragRectangle(tool, 0, 10, 10, 40, 30);

            IEnvelope clip = map.Map.ClipGeometry.Envelope;
            Assert.Equal(10, clip.XMin, 0);
            Assert.Equal(40, clip.XMax, 0);
            Assert.Equal(10, clip.YMin, 0);
            Assert.Equal(30, clip.YMax, 0);
            Assert.Equal(esriMapClipType.esriMapClipShape, ((IMapClipOptions)map.Map).ClipType);
        }

        [Fact]
        public void RectangleTool_WithCtrlAddsTheRectangleToTheClip_WithoutReplacesIt()
        {
            RectangleTool tool = Create<RectangleTool>();
            // Shift 0 sets a 20 × 20 clip, then shift 2 (Ctrl) adds a 10 × 10 one: 400 + 100 =
            // 500.
            DragRectangle(tool, 0, 0, 0, 20, 20);
            DragRectangle(tool, 2, 50, 50, 60, 60);
            Assert.Equal(400 + 100, ClipArea(), 0);

            // Without Ctrl the same 10 × 10 rectangle replaces the clip, leaving 100.
            DragRectangle(tool, 0, 50, 50, 60, 60);
            Assert.Equal(100, ClipArea(), 0);
        }

        [Fact]
        public void PointTool_ClipsTheMapToTheClickedSheetOfTheIndexLayer()
        {
            SheetIndex();
            PointTool tool = Create<PointTool>();
            // (70, 20) falls in the second sheet, so the clip becomes x 50..100 with area 50 × 50
            // = 2500.
            MouseEventArgs at = Mouse(70, 20);
            tool.OnMouseDown(1, 0, at.X, at.Y);

            IEnvelope clip = map.Map.ClipGeometry.Envelope;
            Assert.Equal(50, clip.XMin, 0);
            Assert.Equal(100, clip.XMax, 0);
            Assert.Equal(2500, ClipArea(), 0);
        }

        [Fact]
        public void CancelClipCommand_ClearsTheClipAndIsThenDisabled()
        {
            // A clip is made first, so the command has something to cancel and starts out enabled.
            DragRectangle(Create<RectangleTool>(), 0, 10, 10, 40, 30);
            CancelClipCommand cmd = Create<CancelClipCommand>();
            Assert.True(cmd.Enabled);

            cmd.OnClick();

            Assert.Null(map.Map.ClipGeometry);
            Assert.False(cmd.Enabled);
        }

        [Fact]
        public void CloseProjectClass_EmptiesTheMapOfLayersGraphicsAndClip()
        {
            // The map gets a layer, a rectangle clip and a text element, so the close must clear
            // all three.
            SheetIndex();
            DragRectangle(Create<RectangleTool>(), 0, 10, 10, 40, 30);
            IElement element = new ESRI.ArcGIS.Carto.TextElementClass();
            element.Geometry = Point(5, 5);
            map.ActiveView.GraphicsContainer.AddElement(element, 0);

            Create<CloseProjectClass>().OnClick();

            Assert.Equal(0, map.LayerCount);
            Assert.Null(map.Map.ClipGeometry);
            IGraphicsContainer gc = map.ActiveView.GraphicsContainer;
            // After Reset, a null from Next means the container holds no elements.
            gc.Reset();
            Assert.Null(gc.Next());
        }
    }
}
