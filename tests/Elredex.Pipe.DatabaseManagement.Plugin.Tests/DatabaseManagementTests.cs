/*
 * Builds ArcGIS map and data state without the main window and runs database-management commands
 * and forms directly against it. Each test creates in-memory feature classes through Layer and
 * adds them to a 400 x 400 map control whose extent is 0..100. It then runs a command through
 * OnCreate and OnClick, or shows a form after setting its properties. The constructor points the
 * framework globals (map control, main window, version clause, SDE prefix) at this map, and
 * OpenDb, once per process, loads the SQL scripts and sets the current user. Parallel tests are
 * turned off for the assembly because every test writes these same statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComStructEnumLib;
using DevExpress.XtraGrid;
using Elredex.Pipe.BaseBusiness;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using Mono.Data.Sqlite;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// The commands of part 023 as the framework joins them: created, OnCreate with the map control's Object as
    /// hook, then clicked, or their forms opened as the tools open them. The map shows 0..100 on 400 x 400 pixels;
    /// the pipe layers are in-memory feature classes with the standard (Chinese) field names.
    /// </summary>
    public class DatabaseManagementTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own map control, and no
        /// layers or graphics carry over.
        /// </summary>
        private readonly AxMapControl map = new AxMapControl();
        /// <summary>
        /// A new in-memory workspace per test; the feature classes Layer creates live only in it.
        /// </summary>
        private readonly IFeatureWorkspace workspace;
        private static readonly string DbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tests023", "dbm.db");
        /// <summary>
        /// Static, so the database is built once per process although the constructor calls OpenDb
        /// before every test.
        /// </summary>
        private static bool s_dbOpen;

        /// <summary>
        /// The shipped Oracle-side tables (024 data/oracle: PipeCheck.db.sql, Security.sql, 012_Security.sql) and user zhangsan
        /// logged in, as the host's login leaves them: the exports write the operation log.
        /// </summary>
        private static void OpenDb()
        {
            if (s_dbOpen) return;
            // The flag is set before the work, so if building fails part-way it is not tried again
            // in the same run.
            s_dbOpen = true;
            Directory.CreateDirectory(Path.GetDirectoryName(DbFile));
            // Writing zero bytes empties any file from an earlier run, so the scripts run against
            // an empty database.
            File.WriteAllBytes(DbFile, new byte[0]);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Elredex.Pipe.PipeCheck", "data", "oracle");
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + DbFile))
            {
                conn.Open();
                // The scripts run in this order on one connection, each file executed as a single
                // command.
                foreach (string f in new[] { "PipeCheck.db.sql", "Security.sql", "012_Security.sql", "023_DatabaseManagement.sql" })
                    new SqliteCommand(File.ReadAllText(Path.Combine(data, f)), conn).ExecuteNonQuery();
            }
            System.Data.OracleClient.OracleConnection con = new System.Data.OracleClient.OracleConnection("user id=u;password=p;data source=DBMTEST");
            con.Open();
            DbUtil.GetInstance.SetOraCon(con);
            // The current user is picked by name from the full user list; Single throws unless
            // exactly one user has that name.
            Global.CurUser = AlsaRel.ManageModul.GetAllUserList().Cast<ZenroZo.Security.User>().Single(u => u.UserName == "zhangsan");
        }

        public DatabaseManagementTests()
        {
            // Size and extent are set together, so pixels and map units stay in step: 400 pixels
            // across 100 units is 4 pixels per unit.
            map.Size = new System.Drawing.Size(400, 400);
            map.CreateControl();
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            // Both globals point at the same control, one as its ArcObjects interface and one as
            // the ActiveX wrapper.
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            // no main window: one closed by an earlier test class of this run would own the progress and wait forms
            Global.SysMainFrm = null;
            // Cleared so that no value left by an earlier test class is used in this one.
            Global.CurVersionWhereClause = null;
            // Feature class names are built with the SDE. prefix.
            ComClass.SdeSeverPre = "SDE.";
            // A GUID in the name keeps each test's workspace apart from the others in the same
            // process.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "dbm" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            OpenDb();
        }

        private static IPolyline Line(double x1, double y1, double x2, double y2)
        {
            // Builds a straight two-point polyline from (x1, y1) to (x2, y2).
            IPolyline line = new PolylineClass();
            IPoint a = new PointClass(); a.PutCoords(x1, y1);
            IPoint b = new PointClass(); b.PutCoords(x2, y2);
            line.FromPoint = a;
            line.ToPoint = b;
            return line;
        }

        private static IPoint Point(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            return p;
        }

        private static IPolygon Box(double x1, double y1, double x2, double y2)
        {
            // The corners go (x1,y1), (x1,y2), (x2,y2), (x2,y1), which is clockwise when x1 < x2
            // and y1 < y2; Close adds the segment back to the first corner.
            IPointCollection ring = new PolygonClass();
            // Type.Missing for both optional before/after arguments appends each point at the end
            // of the ring.
            object missing = Type.Missing;
            ring.AddPoint(Point(x1, y1), ref missing, ref missing);
            ring.AddPoint(Point(x1, y2), ref missing, ref missing);
            ring.AddPoint(Point(x2, y2), ref missing, ref missing);
            ring.AddPoint(Point(x2, y1), ref missing, ref missing);
            ((IPolygon)ring).Close();
            return (IPolygon)ring;
        }

        /// <summary>A layer in the map over a new feature class with the given text fields (and, for lines, the elevations).</summary>
        private IFeatureLayer Layer(string name, esriGeometryType type, string[] fields, params object[][] rows)
        {
            IFieldsEdit all = new FieldsClass();
            // The OID and shape fields come first; the named fields follow in the order given.
            IFieldEdit oid = new FieldClass(); oid.Name_2 = "OBJECTID"; oid.Type_2 = esriFieldType.esriFieldTypeOID; all.AddField(oid);
            IFieldEdit shape = new FieldClass(); shape.Name_2 = "SHAPE"; shape.Type_2 = esriFieldType.esriFieldTypeGeometry;
            IGeometryDefEdit def = new GeometryDefClass(); def.GeometryType_2 = type; shape.GeometryDef_2 = def; all.AddField(shape);
            foreach (string f in fields)
            {
                IFieldEdit e = new FieldClass(); e.Name_2 = f;
                // Names ending in 高程 get a double field, so the rows' 1.0 elevations can be
                // stored; every other field, 管径 too, is a string.
                e.Type_2 = f.EndsWith("高程") ? esriFieldType.esriFieldTypeDouble : esriFieldType.esriFieldTypeString;
                all.AddField(e);
            }
            IFeatureClass fc = workspace.CreateFeatureClass(name, all, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            foreach (object[] row in rows)
            {
                IFeature f = fc.CreateFeature();
                f.Shape = (IGeometry)row[0];
                // row[0] is the shape and row[i] fills fields[i - 1]: for a line row, "J1" at
                // row[1] goes to 起点点号 and 1.0 at row[4] to 起点高程.
                for (int i = 1; i < row.Length; i++) f.set_Value(fc.FindField(fields[i - 1]), row[i]);
                f.Store();
            }
            IFeatureLayer layer = new FeatureLayerClass { FeatureClass = fc, Name = name };
            // The layer is added to the map, where the commands and forms look their layers up.
            map.Map.AddLayer(layer);
            return layer;
        }

        /// <summary>
        /// The order of these names matches the values in the line rows of the tests.
        /// </summary>
        private static readonly string[] LineFields = { "起点点号", "终点点号", "管径", "起点高程", "终点高程" };

        [Fact]
        public void DeleteElementRemovesOnlyTheSelectedMarks()
        {
            Layer("JSPOINT", esriGeometryType.esriGeometryPoint, new[] { "管点编号" }, new object[] { Point(10, 10), "J1" });
            IGraphicsContainer graphics = (IGraphicsContainer)map.Map;
            IElement keep = new MarkerElementClass { Geometry = Point(20, 20) };
            IElement gone = new MarkerElementClass { Geometry = Point(30, 30) };
            graphics.AddElement(keep, 0);
            // Both elements are added at z-order 0, and only the second one is then selected.
            graphics.AddElement(gone, 0);
            ((IGraphicsContainerSelect)graphics).SelectElement(gone);

            ICommand cmd = new DeleteElementClass();
            // The map control's Object is passed as the hook before Enabled and OnClick are used,
            // as the framework does.
            cmd.OnCreate(map.Object);
            Assert.True(cmd.Enabled);
            cmd.OnClick();

            // Reset and then Next walk the container: finding keep and then null means only the
            // selected element was removed.
            graphics.Reset();
            Assert.Same(keep, graphics.Next());
            Assert.Null(graphics.Next());
        }

        [Fact]
        public void DuplicateLineCheckFindsTheRepeatedLineOnly()
        {
            // Two identical J1-J2 lines and a third line, J3-J4, 40 units away at y = 50.
            Layer("JSLINE", esriGeometryType.esriGeometryPolyline, LineFields,
                new object[] { Line(10, 10, 60, 10), "J1", "J2", "100", 1.0, 1.0 },
                new object[] { Line(10, 10, 60, 10), "J1", "J2", "100", 1.0, 1.0 },
                new object[] { Line(10, 50, 60, 50), "J3", "J4", "100", 1.0, 1.0 });
            // The form checks only the layers named in Global.JCSZ, here JSLINE, using an SPJJ of
            // 10.
            Global.JCSZ = new JCSZClass
            {
                CFGXJCITEM = new CFGXJCITEM { SPJJ = 10, TCITEM = new TCITEM { TCMCLIST = new List<string> { "JSLINE" } } }
            };

            // As CFGXCheckCommand opens it after the polygon is drawn.
            CFGXCheckFrm frm = new CFGXCheckFrm();
            // The map and the search area are set before Show, because the grid is read as soon as
            // Show returns.
            frm.MapControlDefault = (IMapControlDefault)map.Object;
            frm.GEOMETRY = Box(0, 0, 100, 100);
            try
            {
                frm.Show();
                GridControl grid = (GridControl)frm.GetType().GetField("gridControl1", Any).GetValue(frm);
                List<PipeLineClass> found = (List<PipeLineClass>)grid.DataSource;
                // Both copies of J1-J2 are listed, and J3-J4 is not.
                Assert.Equal(2, found.Count);
                Assert.All(found, p => Assert.Equal("J1", p.QDDH));
            }
            finally { frm.Close(); }
        }

        [Fact]
        public void GisExportByAreaWritesTheLinesAndTheirPointsToAFileGdb()
        {
            // One line at y = 10 lies inside the 0..50 export box; the other, at y = 80, lies
            // outside it.
            IFeatureLayer lines = Layer("JSLINE", esriGeometryType.esriGeometryPolyline, LineFields,
                new object[] { Line(10, 10, 40, 10), "J1", "J2", "100", 1.0, 1.0 },
                new object[] { Line(10, 80, 40, 80), "J3", "J4", "100", 1.0, 1.0 });
            IFeatureLayer points = Layer("JSPOINT", esriGeometryType.esriGeometryPoint, new[] { "管点编号" },
                new object[] { Point(10, 10), "J1" }, new object[] { Point(40, 10), "J2" },
                new object[] { Point(10, 80), "J3" }, new object[] { Point(40, 80), "J4" });
            // A unique .gdb path under the temp folder, so runs never write into each other's
            // output.
            string gdb = Path.Combine(Path.GetTempPath(), "dbm" + Guid.NewGuid().ToString("N") + ".gdb");

            ExportGISData export = new ExportGISData { MapControl = (IMapControlDefault)map.Object };
            // The export runs while a Dialogs made with the .gdb path is alive, and the output is
            // then opened from that same path.
            using (Dialogs dialogs = new Dialogs(gdb))
                export.ExportData(new ArrayList { lines, points }, Box(0, 0, 50, 50), "GDB", "工程");

            IFeatureWorkspace output = (IFeatureWorkspace)new FileGDBWorkspaceFactoryClass().OpenFromFile(gdb, 0);
            IFeatureClass outLines = output.OpenFeatureClass("JSLINE");
            IFeatureClass outPoints = output.OpenFeatureClass("JSPOINT");
            // Only J1-J2 falls in the box, so 1 line and its 2 end points J1 and J2 are written;
            // J3, J4 and their line are left out.
            Assert.Equal(1, outLines.FeatureCount(null));
            Assert.Equal(2, outPoints.FeatureCount(null));
            IFeature first = outLines.Search(null, false).NextFeature();
            // The copied attributes keep their field names, so the written line's start point
            // number can be found by name.
            Assert.Equal("J1", first.get_Value(first.Fields.FindField("起点点号")));
        }
    }
}
