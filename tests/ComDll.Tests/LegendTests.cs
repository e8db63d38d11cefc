/*
 * Each test builds its own in-memory workspace and a 400 by 400 page layout control, then adds
 * feature layers to the page's focus map. Most tests set the map's extent to 0..100 and open the
 * legend wizard, reading the layers it offers from m_LegendItems. Some then step it through its
 * private button handler by reflection and read the one group element it adds to the page's
 * graphics. Two tests call LegendPump.GetStandardLegendItems directly, with the frame set in the
 * static ParamClass.pGeometry. That static state, and the forms, are why the assembly attribute
 * turns off parallel test runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComDll.Legend;
using ComDll.Legend.UI;
using CustomLegendClassByTorrario.Legend;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComDll.Tests
{
    /// <summary>
    /// The legend wizard (CustomLegendFrm) on a page layout control whose focus map shows about 0..100: shown, then
    /// driven through its own button handler (下一步, 完成) the way its buttons call it; the result is the legend
    /// group it adds to the page's graphics.
    /// </summary>
    public class LegendTests : IDisposable
    {
        /// <summary>
        /// Covers public and non-public instance members, so reflection reaches the wizard's
        /// private button fields and its menu_click handler.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly AxPageLayoutControl page = new AxPageLayoutControl();
        private readonly IFeatureWorkspace workspace;
        /// <summary>
        /// Every wizard opened by ShowWizard is kept here and disposed in Dispose, before the page
        /// control it was built on.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();

        public LegendTests()
        {
            page.Size = new System.Drawing.Size(400, 400);
            // A fresh name per test instance keeps each test's classes out of the other tests'
            // workspaces.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "legend" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
        }

        public void Dispose()
        {
            foreach (Form f in forms)
                f.Dispose();
            page.Dispose();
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

        /// <summary>
        /// Builds three fields in order: the OID field, a SHAPE geometry field of the given
        /// geometry type, and one attribute field of the given type. Only the geometry field gets a
        /// geometry definition.
        /// </summary>
        private static IFields Fields(string oid, esriGeometryType type, string field, esriFieldType fieldType)
        {
            IFieldsEdit fields = new FieldsClass();
            foreach (object[] f in new[] { new object[] { oid, esriFieldType.esriFieldTypeOID }, new object[] { "SHAPE", esriFieldType.esriFieldTypeGeometry }, new object[] { field, fieldType } })
            {
                IFieldEdit e = new FieldClass();
                e.Name_2 = (string)f[0];
                e.Type_2 = (esriFieldType)f[1];
                if (e.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = type;
                    e.GeometryDef_2 = def;
                }
                fields.AddField(e);
            }
            return fields;
        }

        /// <summary>A feature layer in the focus map: one feature per (value, shape).</summary>
        private IFeatureLayer Layer(IFeatureWorkspace ws, string name, esriGeometryType type, string field, esriFieldType fieldType, params object[] valuesAndShapes)
        {
            // The OID field is OBJECTID in the in-memory workspace and FID in any other workspace,
            // such as the shapefile one. The shape field name passed here must match the SHAPE
            // field made by Fields.
            IFeatureClass fc = ws.CreateFeatureClass(name, Fields(ws == workspace ? "OBJECTID" : "FID", type, field, fieldType), null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            // The arguments alternate value and shape, so each step of 2 makes one feature.
            for (int i = 0; i < valuesAndShapes.Length; i += 2)
            {
                IFeature f = fc.CreateFeature();
                f.Shape = (IGeometry)valuesAndShapes[i + 1];
                // The value goes in by field index; DBNull.Value leaves the field empty, as the
                // null-value test needs.
                f.set_Value(fc.FindField(field), valuesAndShapes[i]);
                f.Store();
            }
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = fc;
            layer.Name = name;
            // Adding to the focus map is what makes the layer visible to the wizard and to
            // LegendPump.
            page.ActiveView.FocusMap.AddLayer(layer);
            return layer;
        }

        /// <summary>A unique value renderer on the field, one line symbol per value, as 020's SymbolHelper makes them.</summary>
        private static IUniqueValueRenderer Render(IFeatureLayer layer, string field, params string[] values)
        {
            IUniqueValueRenderer r = new UniqueValueRendererClass();
            r.FieldCount = 1;
            r.set_Field(0, field);
            foreach (string v in values)
                r.AddValue(v, "", (ISymbol)new SimpleLineSymbolClass());
            ((IGeoFeatureLayer)layer).Renderer = (IFeatureRenderer)r;
            return r;
        }

        /// <summary>The wizard opened on the page whose map shows 0..100 (set after the layers are added: the first layer zooms the map to it).</summary>
        private CustomLegendFrm ShowWizard()
        {
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            ((IActiveView)page.ActiveView.FocusMap).Extent = extent;
            CustomLegendFrm frm = new CustomLegendFrm(page);
            forms.Add(frm);
            frm.Show();
            // Lets the form finish loading, so its layer list is filled before a test reads it.
            Application.DoEvents();
            return frm;
        }

        private static void Click(CustomLegendFrm frm, string button)
        {
            object btn = frm.GetType().GetField(button, Any).GetValue(frm);
            // The button object goes in as the sender, as when the button itself is clicked, so
            // the handler picks its step from the sender.
            frm.GetType().GetMethod("menu_click", Any).Invoke(frm, new[] { btn, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>The texts of an element and of the elements grouped in it, in drawing order.</summary>
        private static IEnumerable<string> Texts(IElement e)
        {
            ITextElement t = e as ITextElement;
            if (t != null)
                return new[] { t.Text };
            IGroupElement g = e as IGroupElement;
            if (g == null)
                return new string[0];
            // Group elements are walked recursively in index order, so nested texts come out
            // flattened in drawing order.
            return Enumerable.Range(0, g.ElementCount).SelectMany(i => Texts(g.get_Element(i)));
        }

        [Fact]
        public void Wizard_PutsLegendOfLayersInFrameOnPage()
        {
            // 燃气 lies at 500..600, outside the 0..100 extent, so the legend must leave it out
            // while the renderer still lists it.
            IFeatureLayer pipes = Layer(workspace, "管线", esriGeometryType.esriGeometryPolyline, "GXLX", esriFieldType.esriFieldTypeString,
                "给水", Line(10, 10, 40, 10), "雨水", Line(10, 50, 40, 50), "燃气", Line(500, 500, 600, 500));
            IUniqueValueRenderer renderer = Render(pipes, "GXLX", "给水", "雨水", "燃气");
            Layer(workspace, "阀门", esriGeometryType.esriGeometryPoint, "BH", esriFieldType.esriFieldTypeString, "F1", Point(20, 20));
            // 井盖 at 300,300 has no feature in view, so the layer is not offered at all.
            Layer(workspace, "井盖", esriGeometryType.esriGeometryPoint, "BH", esriFieldType.esriFieldTypeString, "J1", Point(300, 300));

            CustomLegendFrm frm = ShowWizard();
            // Step 0 offers the visible layers with features in the map frame.
            Assert.Equal(new[] { "管线", "阀门" }, frm.m_LegendItems.Cast<ILayer>().Select(l => l.Name).OrderBy(n => n));
            Click(frm, "btnNext");
            Assert.Equal(5, frm.m_LegendItemCount);
            // The second step finishes the wizard, which places the legend on the page.
            Click(frm, "btnNext");

            IGraphicsContainer gc = page.GraphicsContainer;
            gc.Reset();
            IElement legend = gc.Next();
            Assert.IsType<GroupElementClass>(legend);
            // Exactly one element is on the page: the legend group itself.
            Assert.Null(gc.Next());
            string[] texts = Texts(legend).ToArray();
            Assert.Equal("图  例", texts.Last());
            Assert.Contains("管线", texts);
            Assert.Contains("给水", texts);
            Assert.Contains("雨水", texts);
            Assert.Contains("阀门", texts);
            Assert.DoesNotContain("燃气", texts);
            Assert.DoesNotContain("井盖", texts);
            // The legend's own copy of the layer dropped 燃气; the map's layer keeps its renderer whole.
            Assert.Equal(3, renderer.ValueCount);
            // The frame is first and holds every item.
            IGroupElement group = (IGroupElement)legend;
            IEnvelope frame = group.get_Element(0).Geometry.Envelope;
            // Element 0 is the frame and the last element is skipped, so only the items in between
            // are checked. The check covers the frame's left, bottom and top edges, not its right
            // edge.
            for (int i = 1; i < group.ElementCount - 1; i++)
            {
                IEnvelope item = group.get_Element(i).Geometry.Envelope;
                Assert.True(item.XMin >= frame.XMin && item.YMin >= frame.YMin && item.YMax <= frame.YMax, "item " + i + " lies outside the frame");
            }
        }

        [Fact]
        public void Wizard_TwoLayersOfOneName_OffersTheLayersBelowThemToo()
        {
            Layer(workspace, "管线", esriGeometryType.esriGeometryPolyline, "GXLX", esriFieldType.esriFieldTypeString, "给水", Line(10, 10, 40, 10));
            Layer(workspace, "阀门", esriGeometryType.esriGeometryPoint, "BH", esriFieldType.esriFieldTypeString, "F1", Point(20, 20));
            // A second layer named 阀门 (of another class) on top of the map.
            Layer(workspace, "阀门2", esriGeometryType.esriGeometryPoint, "BH", esriFieldType.esriFieldTypeString, "F2", Point(30, 30)).Name = "阀门";

            CustomLegendFrm frm = ShowWizard();

            Assert.Equal(new[] { "管线", "阀门" }, frm.m_LegendItems.Cast<ILayer>().Select(l => l.Name).OrderBy(n => n));
        }

        [Fact]
        public void Legend_NumericRendererValues_KeepRowsOfValuesInFrame()
        {
            // A unique value renderer on an integer field holds the values as text.
            IFeatureLayer layer = Layer(workspace, "给水管", esriGeometryType.esriGeometryPolyline, "DN", esriFieldType.esriFieldTypeInteger,
                100, Line(10, 10, 40, 10), 300, Line(500, 500, 600, 500));
            Render(layer, "DN", "100", "300");
            IEnvelope frame = new EnvelopeClass();
            frame.PutCoords(0, 0, 100, 100);
            // The frame is static state read by GetStandardLegendItems. Only features inside it
            // count, so the line at 500..600 carrying 300 falls outside.
            ParamClass.pGeometry = frame;

            ArrayList items = LegendPump.GetStandardLegendItems(page.PageLayout as IPageLayout3, layer);

            // Expected rows are the layer name, then 100 only. Integer values are matched as the
            // text the renderer holds.
            Assert.Equal(new[] { "给水管", "100" }, items.Cast<StandardLegendItem>().SelectMany(i => Texts(i.m_Element)).ToArray());
        }

        [Fact]
        public void Legend_ANullValueInFrame_KeepsTheRowsOfTheOtherValues()
        {
            // One of the pipes in the frame has no 管线类型.
            IFeatureLayer layer = Layer(workspace, "管线", esriGeometryType.esriGeometryPolyline, "GXLX", esriFieldType.esriFieldTypeString,
                "给水", Line(10, 10, 40, 10), DBNull.Value, Line(10, 30, 40, 30), "雨水", Line(10, 50, 40, 50));
            // The empty-valued pipe lies in the frame but has no renderer value, so it must add no
            // row and remove none.
            Render(layer, "GXLX", "给水", "雨水");
            IEnvelope frame = new EnvelopeClass();
            frame.PutCoords(0, 0, 100, 100);
            ParamClass.pGeometry = frame;

            ArrayList items = LegendPump.GetStandardLegendItems(page.PageLayout as IPageLayout3, layer);

            Assert.Equal(new[] { "管线", "给水", "雨水" }, items.Cast<StandardLegendItem>().SelectMany(i => Texts(i.m_Element)).ToArray());
        }

        [Fact]
        public void Wizard_ShapefileLayerWithOnlyFirstFeatureInFrame_IsOffered()
        {
            // A unique temporary folder; the finally block deletes it with its contents even when
            // an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "comdll" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                IFeatureWorkspace shp = (IFeatureWorkspace)new ShapefileWorkspaceFactoryClass().OpenFromFile(dir, 0);
                IFeatureLayer layer = Layer(shp, "消防栓", esriGeometryType.esriGeometryPoint, "BH", esriFieldType.esriFieldTypeString, "X1", Point(20, 20), "X2", Point(300, 300));
                // The shapefile numbers its features from 0. Only X1, the OID 0 feature at 20,20,
                // is in view; X2 at 300,300 is not.
                Assert.Equal(0, layer.FeatureClass.GetFeature(0).OID);

                CustomLegendFrm frm = ShowWizard();

                // The layer is offered even though its only feature in view is the one with OID 0.
                Assert.Equal(new[] { "消防栓" }, frm.m_LegendItems.Cast<ILayer>().Select(l => l.Name));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
