/*
 * Tests custom symbols by digitising points into geometry, drawing it on a 400 x 400 map control
 * and reading pixel colours back from a bitmap. Map coordinates are converted to pixels through
 * the map's own display transformation, so the pixel checks follow the extent set in the
 * constructor. Other tests call the symbol services directly: thumbnails, a property-grid round
 * trip, cloning and boundary queries. Tests that read the style from the program folder's Data
 * call LinkData first. Test parallelisation is turned off for the assembly, so the tests run one
 * at a time.
 */
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using MarkerLib.MarkerProperties;
using MarkerLib.SymbolProperties;
using MarkerLib.UC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarkerLib.Tests
{
    /// <summary>
    /// The symbols as a host uses them: UCSymbol builds the symbol and its property class for a code, the
    /// clicked points go to the property's ControlPoints, Calculate gives the geometry, and an element with
    /// that geometry and symbol is drawn by the map control (the map shows 0..100 on 400 x 400 pixels).
    /// </summary>
    public class MarkerLibTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts with its
        /// own map control.
        /// </summary>
        private readonly AxMapControl map = new AxMapControl();

        public MarkerLibTests()
        {
            // Size and extent are both square, so one map unit spans 4 pixels on each axis; the
            // pixel offsets in the tests (40 pixels for 10 units, 16 pixels for 4 units) rest on
            // this scale.
            map.Size = new Size(400, 400);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        /// <summary>
        /// Takes the coordinates as x, y pairs in click order; an odd count makes xy[i + 1] run
        /// past the end. Passing Type.Missing for the before and after arguments appends each point
        /// at the end of the multipoint.
        /// </summary>
        private IGeometry Digitise(BaseProperty prop, params double[] xy)
        {
            object missing = System.Type.Missing;
            IPointCollection clicks = new MultipointClass();
            for (int i = 0; i < xy.Length; i += 2)
                clicks.AddPoint(Point(xy[i], xy[i + 1]), ref missing, ref missing);
            // The clicks must be on ControlPoints before Calculate, which builds the geometry
            // against the map's active view.
            prop.ControlPoints = clicks;
            return prop.Calculate(map.ActiveView, null);
        }

        /// <summary>The symbol that UCSymbol builds for a code, and its property class.</summary>
        private static ISymbol SymbolOf(string code, string name, out BaseProperty prop)
        {
            // Both slots start as null and SetSymbolType fills them by reference; the symbol
            // property that comes back in symProp is not kept.
            prop = null;
            BaseSymbolProperty symProp = null;
            return new UCSymbol().SetSymbolType(code, name, ref prop, ref symProp);
        }

        /// <summary>
        /// The element is added with a z-order of 0 and the view refreshed, so the next DrawMap
        /// shows it.
        /// </summary>
        private void AddToMap(IElement element, IGeometry geometry)
        {
            element.Geometry = geometry;
            map.ActiveView.GraphicsContainer.AddElement(element, 0);
            map.ActiveView.Refresh();
        }

        /// <summary>
        /// With the 0..100 extent on 400 pixels, (50, 50) lands near pixel (200, 200); pixel y
        /// grows downwards, so a smaller py is higher on the map.
        /// </summary>
        private void Pixel(double x, double y, out int px, out int py)
        {
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(Point(x, y), out px, out py);
        }

        /// <summary>
        /// Renders the whole control into a new bitmap of the control's size; the caller disposes
        /// it.
        /// </summary>
        private Bitmap DrawMap()
        {
            Bitmap bmp = new Bitmap(400, 400);
            map.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 400));
            return bmp;
        }

        /// <summary>
        /// Pure red (255, 0, 0) passes, as do pixels that stay mostly red; white fails on green and
        /// black fails on red.
        /// </summary>
        private static bool Reddish(Color c)
        {
            return c.R > 200 && c.G < 80 && c.B < 80;
        }

        /// <summary>The program folder's Data (under dotnet test the program folder is the test host's, which gets bin/'s Data).</summary>
        private static void LinkData()
        {
            // ln -sfn links StartupPath/Data to the Data folder under the base directory,
            // replacing any link already there; WaitForExit makes the link exist before any style
            // is read.
            System.Diagnostics.Process.Start("ln", "-sfn \"" + System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data") + "\" \""
                + System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Data") + "\"").WaitForExit();
        }

        [Fact]
        public void PolylineSymbolS001IsDrawnRedAlongTheDigitisedLineOnTheMap()
        {
            BaseProperty prop;
            ISymbol sym = SymbolOf("S001", "多点折线", out prop);
            // IsType requires the exact class, not a subclass.
            Assert.IsType<CustomLineSymbol>(sym);
            // Two clicks give a horizontal line at y = 50 from x = 10 to 90, through the map's
            // centre.
            IGeometry line = Digitise(prop, 10, 50, 90, 50);
            Assert.Equal(esriGeometryType.esriGeometryPolyline, line.GeometryType);

            ILineElement element = new LineElementClass();
            element.Symbol = (ILineSymbol)sym;
            AddToMap((IElement)element, line);

            using (Bitmap bmp = DrawMap())
            {
                int px, py;
                Pixel(50, 50, out px, out py);
                Assert.True(Reddish(bmp.GetPixel(px, py)), "the line's middle is drawn in the default red");
                Assert.False(Reddish(bmp.GetPixel(px, py - 40)), "nothing is drawn 10 map units above it");
            }
        }

        [Fact]
        public void CommunicationLineS096DrawnUpTheMap_CarriesItsLabel2BesideTheMidpoint()
        {
            BaseProperty prop;
            ISymbol sym = SymbolOf("S096", "通信光缆线路", out prop);
            // The line runs up the map through (50, 50), so its midpoint is the map centre.
            IGeometry line = Digitise(prop, 50, 20, 50, 80);

            ILineElement element = new LineElementClass();
            element.Symbol = (ILineSymbol)sym;
            AddToMap((IElement)element, line);

            using (Bitmap bmp = DrawMap())
            {
                int px, py;
                Pixel(50, 50, out px, out py);
                int dark = 0;
                // The window runs from 16 pixels to 2 pixels left of the line (4 map units to half
                // a unit) and 10 pixels above and below the midpoint. Any pixel with all three
                // channels under 100 counts as dark, and the columns at px and px - 1 are left
                // out.
                for (int x = px - 16; x < px - 1; x++)
                    for (int y = py - 10; y <= py + 10; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        if (c.R < 100 && c.G < 100 && c.B < 100)
                            dark++;
                    }
                Assert.True(dark > 0, "the label 2 is written beside the vertical line's midpoint");
            }
        }

        [Fact]
        public void ClosedCurveS005OnlyAFewPixelsAcross_IsStillDrawnAtItsPlace()
        {
            BaseProperty prop;
            ISymbol sym = SymbolOf("S005", "封闭曲面", out prop);
            // Three clicks 0.4 units apart make a triangle about 1.6 pixels across at 4 pixels per
            // unit.
            IGeometry area = Digitise(prop, 50, 50, 50.4, 50, 50.2, 50.4);
            Assert.Equal(esriGeometryType.esriGeometryPolygon, area.GeometryType);

            IFillShapeElement element = new PolygonElementClass();
            element.Symbol = (IFillSymbol)sym;
            AddToMap((IElement)element, area);

            using (Bitmap bmp = DrawMap())
            {
                int px, py;
                Pixel(50, 50, out px, out py);
                bool drawn = false;
                // A 7 x 7 pixel window around (50, 50) is searched, and one pixel that is not
                // white is enough.
                for (int x = px - 3; x <= px + 3; x++)
                    for (int y = py - 3; y <= py + 3; y++)
                        drawn |= bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.True(drawn, "the closed curve, a few pixels across, is drawn where it was digitised");
            }
        }

        [Fact]
        public void ThumbnailOfTheSingleArrowC001IsDrawnOnAWhiteImage_AndTheArrowLineOfTheStyleIsRed()
        {
            ISymbol sym = SymbolOf("C001", "单箭头", out _);
            Assert.IsType<CustomFillSymbol>(sym);

            // Every pixel of the 32 x 32 thumbnail is compared with white by its ARGB value.
            using (Bitmap img = (Bitmap)SymbolService.ConvertWhiteImage(sym, 32, 32))
            {
                int coloured = 0;
                for (int x = 0; x < 32; x++)
                    for (int y = 0; y < 32; y++)
                        if (img.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            coloured++;
                Assert.True(coloured > 0, "the arrow is drawn on the thumbnail");
            }

            // The single arrow line: "Arrow at End" (category ArrowEnd) of the program folder's Data/ESRI.ServerStyle, red and 1 wide.
            LinkData();
            // The messages that Dialogs collects while it is open must stay empty through the
            // style lookup.
            using (Dialogs dialogs = new Dialogs(null))
            {
                ILineSymbol arrow = SymbolService.CreateSingleSolidArrowSymbol();
                Assert.Empty(dialogs.Messages);
                Assert.NotNull(arrow);
                IRgbColor red = (IRgbColor)arrow.Color;
                Assert.Equal(new[] { 255, 0, 0 }, new[] { red.Red, red.Green, red.Blue });
                Assert.Equal(1, arrow.Width);
            }
        }

        [Fact]
        public void SingleArrowC001DigitisedAlongAHorizontalLine_IsAnArrowFromTheFirstClickToTheLast()
        {
            BaseProperty prop;
            SymbolOf("C001", "单箭头", out prop);

            // Three clicks along y = 50 from x = 10 to 90; the envelope must span exactly those x
            // values, to one decimal place.
            IGeometry arrow = Digitise(prop, 10, 50, 50, 50, 90, 50);

            Assert.NotNull(arrow);
            IEnvelope env = arrow.Envelope;
            Assert.Equal(10, env.XMin, 1);
            Assert.Equal(90, env.XMax, 1);
            // the tail spreads a 7.5th of the 80 units' length to each side of the line
            Assert.InRange(env.YMin, 39, 40);
            Assert.InRange(env.YMax, 60, 61);
        }

        [Fact]
        public void MultiArrowC003DrawnStraightUp_HasAnOutlineThatDoesNotCrossItself()
        {
            BaseProperty prop;
            SymbolOf("C003", "多箭头", out prop);

            // The three clicks all lie on x = 10 (y = 10, 60 and 90), so the path never turns.
            IGeometry arrow = Digitise(prop, 10, 10, 10, 60, 10, 90);

            Assert.Equal(esriGeometryType.esriGeometryPolygon, arrow.GeometryType);
            Assert.True(((ITopologicalOperator)arrow).IsSimple, "each side of the shaft runs on its own side of the path");
        }

        [Fact]
        public void ArrowLineDL12WithItsLineEditedInThePropertyGrid_ShowsTheEditedLineAndTheOutlineWhenReadAgain()
        {
            ISymbol sym = SymbolOf("DL12", "钝角箭头", out _);
            // The arrow line is a solid line 3 wide over a dashed outline 2 wide; the line is made 5 wide in the grid.
            BaseLineProperty edited = (BaseLineProperty)SymbolService.GetSymbolProperties(sym)[0];
            edited.Width = 5;
            SymbolService.UpdateSymbol(ref sym, edited);

            // Reading the properties again from the updated symbol checks that the new width came
            // through and the outline kept its 2 width and dash style.
            BaseLineProperty shown = (BaseLineProperty)SymbolService.GetSymbolProperties(sym)[0];

            Assert.Equal(new object[] { 5.0, LineStyle.Solid, 2.0, LineStyle.Dash }, new object[] { shown.Width, shown.Style, shown.OutLineWidth, shown.OutLineStyle });
        }

        [Fact]
        public void PointSymbolWithAnOffset_AskedTwiceForItsBoundary_LeavesThePointWhereItIs()
        {
            // Nonzero offsets are set so the query has an offset to apply, and both queries are
            // given the same point object.
            CustomPointSymbol sym = new CustomPointSymbol { Size = 8, XOffset = 4, YOffset = 4 };
            ITransformation display = map.ActiveView.ScreenDisplay.DisplayTransformation;
            IPoint at = Point(50, 50);
            IPolygon first = new PolygonClass(), second = new PolygonClass();

            sym.QueryBoundary(0, display, at, first);
            sym.QueryBoundary(0, display, at, second);

            // If a query shifted the point, the second boundary would be moved by the offset again
            // and its corner would differ from the first.
            Assert.Equal(new[] { 50.0, 50.0 }, new[] { at.X, at.Y });
            Assert.Equal(first.Envelope.XMin, second.Envelope.XMin);
            Assert.Equal(first.Envelope.YMin, second.Envelope.YMin);
        }

        [Fact]
        public void PointSymbolCloned_KeepsItsOwnColourWhenTheOriginalsColourIsChangedAfterwards()
        {
            CustomPointSymbol sym = new CustomPointSymbol { Size = 8 };

            // The original's colour is changed only after cloning, and through the colour object
            // itself, so the copy passes only if it holds its own colour object.
            CustomPointSymbol copy = (CustomPointSymbol)sym.Clone();
            ((IRgbColor)sym.Color).Blue = 255;

            IRgbColor copied = (IRgbColor)copy.Color;
            Assert.Equal(new[] { 255, 0, 0 }, new[] { copied.Red, copied.Green, copied.Blue });
        }

        [Fact]
        public void PointSymbolWithAngleOffsetsAndRasterOp_IsClonedWithThem()
        {
            // Angle, both offsets (one of them negative) and ROP2 are all set, so the clone is
            // checked on each of them.
            CustomPointSymbol sym = new CustomPointSymbol { Size = 8, Angle = 30, XOffset = 4, YOffset = -2, ROP2 = esriRasterOpCode.esriROPXOrPen };

            CustomPointSymbol copy = (CustomPointSymbol)sym.Clone();

            Assert.Equal(new object[] { 8.0, 30.0, 4.0, -2.0, esriRasterOpCode.esriROPXOrPen }, new object[] { copy.Size, copy.Angle, copy.XOffset, copy.YOffset, copy.ROP2 });
        }

        [Fact]
        public void PointSymbolOfAMarkerElementAtTheMapsMiddle_IsDrawnThere()
        {
            // The marker's shape: a red line 3 wide from 5 pixels left of its point to 5 pixels right of it.
            CustomPointSymbol sym = new CustomPointSymbol();
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddLine(-5, 0, 5, 0);
            sym.Paint.GraphParts = new GraphPartCollections { new GraphPart { GPath = path, GType = enumGraphType.Line } };
            sym.Paint.LineProperty = new BaseLineProperty();

            IMarkerElement element = new MarkerElementClass();
            element.Symbol = sym;
            // The path's middle, (0, 0), falls on the marker's point at the map centre.
            AddToMap((IElement)element, Point(50, 50));

            using (Bitmap bmp = DrawMap())
            {
                int px, py;
                Pixel(50, 50, out px, out py);
                Assert.True(Reddish(bmp.GetPixel(px, py)), "the marker is drawn at its point");
            }
        }

        [Fact]
        public void LayerSymbolisedByTwoCodes_TheSecondMissingFromTheStyle_KeepsTheFirstCodesSymbol()
        {
            LinkData();
            // A unique workspace name per run keeps the LINES class from clashing with one made by
            // another run.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "marker" + System.Guid.NewGuid().ToString("N"), null, 0);
            IFeatureWorkspace workspace = (IFeatureWorkspace)((IName)name).Open();
            IFieldsEdit fields = new FieldsClass();
            // Three fields: the object ID, the shape, and the string field that is named as the
            // last argument of SymbolByCategory.
            foreach (object[] f in new[] { new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "SHAPE", esriFieldType.esriFieldTypeGeometry }, new object[] { "SYMBOLTYPE", esriFieldType.esriFieldTypeString } })
            {
                IFieldEdit e = new FieldClass();
                e.Name_2 = (string)f[0];
                e.Type_2 = (esriFieldType)f[1];
                // Only the shape field gets a geometry definition, here one of polylines.
                if (e.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
                    e.GeometryDef_2 = def;
                }
                fields.AddField(e);
            }
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = workspace.CreateFeatureClass("LINES", fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");

            // ArrowEnd is the style's black "Arrow at End"; X999 is no category of it, nor is there a Default one.
            using (Dialogs dialogs = new Dialogs(null))
            {
                // The two categories are passed as one comma-separated string.
                new SymbolService().SymbolByCategory(layer, "Line Symbols", "ArrowEnd,X999", "ESRI.ServerStyle", "SYMBOLTYPE");
                Assert.Empty(dialogs.Messages);
            }

            IUniqueValueRenderer renderer = (IUniqueValueRenderer)((IGeoFeatureLayer)layer).Renderer;
            // The renderer's symbol for the value Arrow at End must be black.
            IRgbColor colour = (IRgbColor)((ILineSymbol)renderer.get_Symbol("Arrow at End")).Color;
            Assert.Equal(new[] { 0, 0, 0 }, new[] { colour.Red, colour.Green, colour.Blue });
        }
    }
}
