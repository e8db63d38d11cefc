/*
 * Runs the export commands against a hand-built host. The constructor snapshots the static state
 * of Global, ComClass and DbUtil and creates a 200 by 100 map control. PipeDatabase fills a
 * database connection with metadata tables and an in-memory workspace with the sheet index and the
 * pipe layer. A test then clicks a command and answers its dialogs, and the drawings it writes are
 * read back as DXF text, entity by entity. Dispose restores the snapshot and drops the cached
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Drawing;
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

namespace ZenroZo.DataExp.Tests
{
    /// <summary>
    /// The export commands as the framework joins them: created by type name from ZenroZo.DataExp.dll, OnCreate
    /// with the map control's Object as hook, clicked; their dialogs are answered while they run; the result is the
    /// file they write.
    /// </summary>
    public class DataExpTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Written into the ENDTIME of every test feature and sheet row. CurVersionWhereClause
        /// selects rows whose ENDTIME is exactly this value or null, so all test data counts as
        /// current.
        /// </summary>
        private const string Current = "99999999999999";
        private readonly AxMapControl map = new AxMapControl();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dataexp" + Guid.NewGuid().ToString("N"));
        private IFeatureWorkspace workspace;

        // The shared state these tests set, kept to be put back (OutputJobsTests starts the program in the same process).
        private readonly Dictionary<FieldInfo, object> shared = new Dictionary<FieldInfo, object>();

        /// <summary>The name tables that Chi2EngConversion keeps once read, read anew from the current connection.</summary>
        private static void ForgetNameTables()
        {
            // Runs after PipeDatabase installs its connection and again in Dispose, so no later
            // code reuses tables or rights built from another connection.
            foreach (FieldInfo table in typeof(Chi2EngConversion).GetFields(Any).Where(f => f.FieldType == typeof(System.Data.DataTable)))
                table.SetValue(Chi2EngConversion.GetInstance, null);
            // So are the export rights of the user who logged in.
            typeof(AlsaRel.AuthorityManager).GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public DataExpTests()
        {
            // Snapshots every reassignable static field of the three shared classes; readonly and
            // const fields are skipped because SetValue could not restore them. Dispose writes the
            // values back, so the globals set here do not leak into other test classes in the
            // process.
            foreach (Type t in new[] { typeof(Global), typeof(ComClass), typeof(DbUtil) })
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Where(f => !f.IsInitOnly && !f.IsLiteral))
                    shared[f] = f.GetValue(null);
            // No main window: one a started program left behind is closed.
            Global.SysMainFrm = null;
            Directory.CreateDirectory(dir);
            map.Size = new Size(200, 100);
            map.CreateControl();
            IEnvelope extent = new EnvelopeClass();
            // The extent 0,0..200,100 equals the control's 200 by 100 pixel size, one map unit per
            // pixel. It covers sheet A1 (x 0..100) and sheet A2 (x 100..200).
            extent.PutCoords(0, 0, 200, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
        }

        public void Dispose()
        {
            // Restores the snapshot first, then drops the cached tables so nothing read through
            // the test connection survives. The folder is deleted recursively together with the
            // written drawings.
            foreach (KeyValuePair<FieldInfo, object> f in shared) f.Key.SetValue(null, f.Value);
            ForgetNameTables();
            map.Dispose();
            Directory.Delete(dir, true);
        }

        private static ESRI.ArcGIS.SystemUI.ICommand Command(string typeName)
        {
            // Assembly.CreateInstance returns null for an unknown type name, so a misspelt name
            // surfaces as a NullReferenceException at the caller's OnCreate.
            return (ESRI.ArcGIS.SystemUI.ICommand)typeof(ExpFactory).Assembly.CreateInstance(typeName);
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
            // Corners go (x1,y1), (x1,y2), (x2,y2), (x2,y1), and Type.Missing for before and after
            // appends each point at the end. Close adds the segment back to the first point, so
            // Box(0,0,100,100) is sheet A1's square.
            foreach (IPoint p in new[] { Point(x1, y1), Point(x1, y2), Point(x2, y2), Point(x2, y1) })
                box.AddPoint(p, ref missing, ref missing);
            ((IPolygon)box).Close();
            return (IGeometry)box;
        }

        /// <summary>A feature class of the SDE workspace (SDE. prefix), one feature per (key, shape), all current.</summary>
        private IFeatureClass Class(string name, esriGeometryType type, string keyField, params object[] keysAndShapes)
        {
            IFieldsEdit fields = new FieldsClass();
            // Every class gets the same four fields: the ObjectID, the shape whose geometry
            // definition takes the requested type, the string key field and the string ENDTIME.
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
            // Requires workspace to have been set by PipeDatabase. The SDE. prefix is the one
            // PipeDatabase assigns to ComClass.SdeSeverPre, and it matches the SDE.JSLINE name a
            // later test reopens.
            IFeatureClass fc = workspace.CreateFeatureClass("SDE." + name, fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
            // keysAndShapes alternates key and shape, so "A1", Box(...), "A2", Box(...) makes two
            // features. An odd count throws IndexOutOfRangeException at the last key.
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

        private static IGeometry Line(double x1, double y1, double x2, double y2)
        {
            IPolyline line = new PolylineClass();
            line.FromPoint = Point(x1, y1);
            line.ToPoint = Point(x2, y2);
            return line;
        }

        /// <summary>
        /// The host's state as the login and connection steps set it, and the Oracle side of one pipe database
        /// (id 1, 1:1000): the water-supply line layer JSLINE (line code field CODE, XData field CODE), drawn on
        /// DWG layer JS in blue for code 5100; the sheet index TF500 (key TFH) with sheets A1 and A2.
        /// </summary>
        private void PipeDatabase()
        {
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_dataexp_test.db");
            string sde = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_dataexp_test_sde.db");
            File.WriteAllBytes(db, new byte[0]);
            // The file attached as SDE below is emptied first, so create table SDE.TF500 never
            // meets a table left by an earlier test.
            File.WriteAllBytes(sde, new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZDATAEXPTEST");
            con.Open();
            // Statements run in order, and the attach must precede every SDE. table.
            // IndexManageMent ties sheet index TF500 and its key TFH to database 1, and
            // Check_ValueSet names CODE as the line-code field. The COMPARISON row maps JSLINE
            // code 5100 to DWG layer JS with line colour 0,0,255.
            foreach (string s in new[] {
                "attach database '" + sde + "' as SDE",
                "create table IndexManageMent (INDEXNAME varchar(50), LAYERNAME varchar(50), LAYERCHINAME varchar(50), FIELDNAME varchar(50), DATABASEID varchar(10))",
                "insert into IndexManageMent values ('图幅号索引定位', 'TF500', '1:500图幅', 'TFH', '1')",
                "create table SDE.TF500 (OBJECTID integer, TFH varchar(20), ENDTIME varchar(20))",
                "insert into SDE.TF500 values (1, 'A1', '" + Current + "')",
                "insert into SDE.TF500 values (2, 'A2', '" + Current + "')",
                "create table Check_ValueSet (KEYNAME varchar(50), MVALUE varchar(100), DATABASEID varchar(20))",
                "insert into Check_ValueSet values ('UpdateAreaName', 'UPDATEAREA', null)",
                "insert into Check_ValueSet values ('LINECODE', 'CODE', '1')",
                "create table layerlist (LAYERFULLNAME varchar(100), LAYERENGNAME varchar(100), LAYERCHNNAME varchar(100), DATABASEID varchar(20), TYPE varchar(5), FIELDINFO varchar(200))",
                "insert into layerlist values ('JSLINE', 'JSLINE', '给水管线', '1', 'L', 'CODE;')",
                "create table subdatabaselist (DATABASEID varchar(20), TYPE varchar(20), DATABASESCALE varchar(20))",
                "insert into subdatabaselist values ('1', '管线', '1000')",
                "create table COMPARISON (SHPLAYERNAME varchar(100), SHPCODE varchar(50), DATABASEID varchar(20), SHPLAYERTYPE varchar(20), ENTITYNAME varchar(100), DWGLAYERNAME varchar(100), BLOCKCOLOR varchar(20), LINECOLOR varchar(20), HATCHCOLOR varchar(20), LWIDTH number, DGNCOLOR varchar(20))",
                "insert into COMPARISON values ('JSLINE', '5100', '1', 'L', '', 'JS', '', '0,0,255', '', 0, '')",
                "create table pipe_cadlaber (CADLAYER varchar(100), FIELD varchar(100), TYPE varchar(10), SYSUSER varchar(50))",
                "create table SECURITY_LOGGER (LOGID number, USERLOG varchar(50), COMPUTERLOG varchar(100), DATELOG varchar(30), EVENTLOG varchar(255), IPLOG varchar(50))" })
                new OracleCommand(s, con).ExecuteNonQuery();
            // Installs the test connection, then drops the tables cached from any earlier
            // connection.
            DbUtil.GetInstance.SetOraCon(con);
            ForgetNameTables();

            // Each test gets its own uniquely named in-memory workspace, so feature classes
            // created by earlier tests are not seen.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "dataexp" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            Global.SdeFeatureWorkspace = workspace;
            ComClass.SdeSeverPre = "SDE.";
            ComClass.p_endtime = "ENDTIME";
            Global.CurVersionWhereClause = "(ENDTIME='" + Current + "' or ENDTIME is null)";
            Global.PipeDataBaseId = "1";
            Global.CurUser = new ZenroZo.Security.User { UserID = 1, UserName = "admin" };
            Class("TF500", esriGeometryType.esriGeometryPolygon, "TFH", "A1", Box(0, 0, 100, 100), "A2", Box(100, 0, 200, 100));
            IFeatureLayer pipes = new FeatureLayerClass();
            // The first water line, (10,50)-(90,50), lies inside A1 and the second,
            // (110,20)-(190,20), inside A2, so each sheet holds exactly one pipe.
            pipes.FeatureClass = Class("JSLINE", esriGeometryType.esriGeometryPolyline, "CODE", "5100", Line(10, 50, 90, 50), "5100", Line(110, 20, 190, 20));
            pipes.Name = "JSLINE";
            pipes.DataSourceType = "SDE Feature Class";
            map.AddLayer(pipes, 0);

            // The drawing template and blocks are read under Application.StartupPath (under dotnet test, the test
            // host's folder): it gets the program folder's todwg.
            string todwg = Path.Combine(Application.StartupPath, "todwg");
            // Links only when the folder is missing, and needs an ln executable on the path.
            // WaitForExit makes the link exist before any export reads through it.
            if (!Directory.Exists(todwg))
                System.Diagnostics.Process.Start("ln", "-sfn \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "todwg") + "\" \"" + todwg + "\"").WaitForExit();
        }

        /// <summary>The (group code, value) pairs of the ENTITIES section of a DXF text drawing, split per entity.</summary>
        private static List<List<KeyValuePair<int, string>>> Entities(string file)
        {
            string[] lines = File.ReadAllLines(file);
            List<List<KeyValuePair<int, string>>> result = new List<List<KeyValuePair<int, string>>>();
            bool inEntities = false;
            // DXF text alternates a group-code line and a value line, so the loop steps by two and
            // ignores a trailing unpaired line. Every code line must parse as an integer, or
            // int.Parse throws.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim());
                string value = lines[i + 1];
                // The pair (2, ENTITIES) names the section; the header and table pairs before it
                // are skipped.
                if (code == 2 && value == "ENTITIES") { inEntities = true; continue; }
                if (!inEntities) continue;
                if (code == 0 && value == "ENDSEC") break;
                // A code-0 pair starts a new entity and is its first element, so e[0].Value is the
                // entity type, such as LWPOLYLINE. The first pair after ENTITIES must have code 0,
                // or result[result.Count - 1] throws.
                if (code == 0) result.Add(new List<KeyValuePair<int, string>>());
                result[result.Count - 1].Add(new KeyValuePair<int, string>(code, value));
            }
            return result;
        }

        private static string Get(List<KeyValuePair<int, string>> entity, int code)
        {
            // First throws InvalidOperationException when the entity lacks the code. Code 8 gives
            // the layer name and code 10 the first vertex X.
            return entity.First(p => p.Key == code).Value;
        }

        /// <summary>Clicks the sheet export (ExpCurEnv2DwgTF), types the sheets into its picker, one drawing per sheet into dir, no decorations; every SDE layer ticked in the layer dialog.</summary>
        private List<string> ExportSheets(string sheetList)
        {
            ESRI.ArcGIS.SystemUI.ICommand cmd = Command("ZenroZo.DataExp.ExpCurEnv2DwgTF");
            cmd.OnCreate(map.Object);
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                // The layer dialog: every SDE layer is ticked on load; OK.
                f.GetType().GetMethod("simpleButton1_Click").Invoke(f, new object[] { f, EventArgs.Empty });
                f.DialogResult = DialogResult.OK;
            }))
            {
                cmd.OnClick();
                // OnClick returns with the sheet picker open, and Single throws if it is missing
                // or open twice. DoEvents lets the picker fill its list before that list is read.
                frmSelectTF picker = Application.OpenForms.OfType<frmSelectTF>().Single();
                Application.DoEvents();
                CheckedListBox sheets = (CheckedListBox)typeof(frmSelectTF).GetField("checkedList_TF", Any).GetValue(picker);
                Assert.Equal(new[] { "A1", "A2" }, sheets.Items.Cast<object>().Select(Convert.ToString).ToArray());
                ((TextBox)typeof(frmSelectTF).GetField("textBox_TF", Any).GetValue(picker)).Text = sheetList;
                ((RadioButton)typeof(frmSelectTF).GetField("radioButton_Write", Any).GetValue(picker)).Checked = true;
                ((RadioButton)typeof(frmSelectTF).GetField("radioButton_More", Any).GetValue(picker)).Checked = true;
                // No sheet decorations (frame, sheet number, coordinates).
                ((DevExpress.XtraEditors.CheckEdit)typeof(frmSelectTF).GetField("checkEdit_TS", Any).GetValue(picker)).Checked = false;
                ((DevExpress.XtraEditors.TextEdit)typeof(frmSelectTF).GetField("textEdit1", Any).GetValue(picker)).Text = dir;
                // The export runs inside the using block, so the messages it shows are still
                // collected and returned; callers assert the list is empty.
                typeof(frmSelectTF).GetMethod("simpleButton_Exp_Click", Any).Invoke(picker, new object[] { picker, EventArgs.Empty });
                return dialogs.Messages;
            }
        }

        /// <summary>The value after a layer's name in the LAYER table of a DXF text drawing, for a group code.</summary>
        private static string LayerValue(string file, string layer, string code)
        {
            string[] dxf = File.ReadAllLines(file);
            // Matches whole lines. It finds the first line after the first "LAYER" line that
            // equals the layer name, then the first line after that equal to the code, and returns
            // the line that follows. Layer JS with code 420 gives the line after JS's 420.
            int at = Array.IndexOf(dxf, layer, Array.IndexOf(dxf, "LAYER"));
            return dxf[Array.IndexOf(dxf, code, at) + 1];
        }

        [Fact]
        public void SheetsToDwg_EachTypedSheetGetsADrawingOfItsPipesWithTheirXData()
        {
            PipeDatabase();

            Assert.Empty(ExportSheets("A1,A2"));

            foreach (string sheet in new[] { "A1", "A2" })
            {
                // Each sheet contains only its own pipe, so each drawing holds exactly one
                // LWPOLYLINE, on the DWG layer JS from the COMPARISON row.
                var lines = Entities(Path.Combine(dir, sheet + ".dwg")).Where(e => e[0].Value == "LWPOLYLINE").ToList();
                Assert.Single(lines);
                Assert.Equal("JS", Get(lines[0], 8));
                // The blue of the comparison row is the DWG layer's colour.
                Assert.Equal("255", LayerValue(Path.Combine(dir, sheet + ".dwg"), "JS", "420"));
                // XData begins with the pair (1001, CODE), naming the application; the pair right
                // after it carries the feature's CODE value, 5100.
                Assert.Equal("5100", lines[0].SkipWhile(p => !(p.Key == 1001 && p.Value == "CODE")).Skip(1).First().Value);
            }
            // A1's pipe starts at (10,50), so the first vertex X (code 10) of its polyline is 10.
            Assert.Equal("10", Get(Entities(Path.Combine(dir, "A1.dwg")).First(e => e[0].Value == "LWPOLYLINE"), 10));
        }

        [Fact]
        public void SheetsToDwg_AColourIndexAfterAnRgbColourColoursItsLayer()
        {
            PipeDatabase();
            // This second comparison row, after the RGB one, maps code 5200 to DWG layer JS2 with
            // line colour 1, a single number rather than an RGB triple.
            new OracleCommand("insert into COMPARISON values ('JSLINE', '5200', '1', 'L', '', 'JS2', '', '1', '', 0, '')", DbUtil.GetInstance.Connection).ExecuteNonQuery();
            IFeature pipe = workspace.OpenFeatureClass("SDE.JSLINE").CreateFeature();
            // The 5200 pipe (20,60)-(80,60) lies wholly inside A1, the only sheet exported here.
            pipe.Shape = Line(20, 60, 80, 60);
            pipe.set_Value(pipe.Fields.FindField("CODE"), "5200");
            pipe.set_Value(pipe.Fields.FindField("ENDTIME"), Current);
            pipe.Store();

            Assert.Empty(ExportSheets("A1"));

            string file = Path.Combine(dir, "A1.dwg");
            Assert.Equal(new[] { "JS", "JS2" }, Entities(file).Where(e => e[0].Value == "LWPOLYLINE").Select(e => Get(e, 8)).OrderBy(n => n).ToArray());
            // Code 62 holds the colour index, and JS2 must get 1 even though the JS layer before
            // it was coloured by RGB.
            Assert.Equal("1", LayerValue(file, "JS2", "62"));
        }

        [Fact]
        public void ExportPicture_WritesTheMapAtTheTypedResolution()
        {
            ESRI.ArcGIS.SystemUI.ICommand cmd = Command("ZenroZo.DataExp.ExportPictureClass");
            cmd.OnCreate(map.Object);
            string file = Path.Combine(dir, "map.bmp");
            using (Dialogs dialogs = new Dialogs(file, f =>
            {
                ((TextBox)f.GetType().GetField("textBox1").GetValue(f)).Text = "192";
                f.DialogResult = DialogResult.OK;
            }))
            {
                cmd.OnClick();
                Assert.Contains("输出图片成功。", dialogs.Messages);
            }
            using (Bitmap picture = new Bitmap(file))
                Assert.Equal(2 * map.Width, picture.Width);
        }
    }
}
