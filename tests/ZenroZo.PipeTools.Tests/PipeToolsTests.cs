/*
 * Runs pipe analysis commands and tools against in-memory pipe layers and an Oracle-client
 * database holding the system tables. The constructor gives the map control a 0..100 extent on 400
 * × 400 pixels, points the Global map and workspace statics and the ComClass settings at this
 * test, and creates the tables once per process. Each test adds layers with AddPipeLayer, creates
 * the command with Create (subtype first, then OnCreate), drives it, and answers each modal form
 * it opens from a timer. It then reads the shown forms, the graphics or the built network.
 */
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
using ESRI.ArcGIS.SystemUI;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// The commands and tools of part 029 as the framework joins them: created, OnCreate with the map control's
    /// Object as hook, clicked or driven with mouse events at map points (the map shows 0..100 on 400 x 400
    /// pixels), reading the map's graphics, the result forms or the built networks afterwards. The pipe layers
    /// are in-memory feature classes whose fields carry the standard (Chinese) names, so the field lookups
    /// find them as they are.
    /// </summary>
    public class PipeToolsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Static, so it outlives each test class instance and the tables are made once per
        /// process; it is set before any statement runs, so a failure partway is not retried.
        /// </summary>
        private static bool s_dbOpen;
        private readonly AxMapControl map = new AxMapControl();
        private readonly IFeatureWorkspace workspace;

        public PipeToolsTests()
        {
            map.Size = new System.Drawing.Size(400, 400);
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            // The Global statics are overwritten by every new test instance, so commands always
            // see the current test's control and workspace.
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            // As the SDE connection sets them (021 DB_SDE_ConnClass).
            ComClass.SdeSeverPre = "SDE.";
            ComClass.p_endtime = "P_ENDTIME";
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "pipetools" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            Global.SdeFeatureWorkspace = workspace;
            OpenDb();
        }

        /// <summary>
        /// The system tables of the Oracle stand-in (see App.config), once per run, since Chi2EngConversion
        /// keeps what it reads: a gas, a drain and a water line layer, and the clearance standards.
        /// </summary>
        private static void OpenDb()
        {
            if (s_dbOpen)
                return;
            s_dbOpen = true;
            // WriteAllBytes replaces any earlier file of that name with an empty one before the
            // connection is opened.
            File.WriteAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_pipetools_test.db"), new byte[0]);
            OracleConnection con = new OracleConnection("user id=u;password=p;data source=ZZPIPETOOLSTEST");
            con.Open();
            // Three line layers, of which only JSLINE_GX is marked as a net pipe, plus pipe kinds;
            // the clearance tables get columns but no rows.
            foreach (string s in new[]
            {
                "create table layerlist (LAYERFULLNAME varchar(50), LAYERENGNAME varchar(50), LAYERCHNNAME varchar(50), DATABASEID varchar(10), TYPE varchar(2), ISNETPIPE varchar(5))",
                "insert into layerlist values ('RQLINE_GX', 'RQLINE', '燃气管线', '1', 'L', 'FALSE')",
                "insert into layerlist values ('PSLINE_GX', 'PSLINE', '排水管线', '1', 'L', 'FALSE')",
                "insert into layerlist values ('JSLINE_GX', 'JSLINE', '给水管线', '1', 'L', 'TRUE')",
                "create table fieldlist (LAYERENGNAME varchar(50), DATABASEID varchar(10), FIELDENGNAME varchar(50), FIELDCHNNAME varchar(50), STDFIELDNAME varchar(50))",
                "create table pipekind (LAYERFULLNAME varchar(50), PIPEKIND varchar(20), PIPEKINDCODE varchar(10), PARENTKINDE varchar(20), PARENTCODE varchar(10))",
                "insert into pipekind values ('RQLINE_GX', '燃气', 'RQ', '燃气', 'RQ')",
                "insert into pipekind values ('PSLINE_GX', '排水', 'PS', '排水', 'PS')",
                "insert into pipekind values ('JSLINE_GX', '给水', 'JS', '给水', 'JS')",
                "create table Pipe_CZJJ (pipecode varchar(10), JS varchar(10))",
                "create table Pipe_SPJJ (pipecode varchar(10), JS varchar(10))",
                "create table Pipe_FTSD (pipecode varchar(10), JS1 varchar(10))",
            })
                new OracleCommand(s, con).ExecuteNonQuery();
            // The open connection is handed to DbUtil and left open for the rest of the run.
            DbUtil.GetInstance.SetOraCon(con);
            // Global.CurUser is set once with the tables, alongside the other statics.
            Global.CurUser = new ZenroZo.Security.User { UserName = "tester" };
        }

        private T Create<T>(int subType = 0) where T : ICommand, new()
        {
            T tool = new T();
            // A subtype of 0 means none; any other value needs a tool that implements
            // ICommandSubType, or the cast throws, and it is set before OnCreate.
            if (subType != 0)
                ((ICommandSubType)tool).SetSubType(subType);
            tool.OnCreate(map.Object);
            return tool;
        }

        private static IPolyline Line(double x1, double y1, double x2, double y2)
        {
            IPolyline line = new PolylineClass();
            IPoint a = new PointClass(), b = new PointClass();
            a.PutCoords(x1, y1);
            b.PutCoords(x2, y2);
            line.FromPoint = a;
            line.ToPoint = b;
            return line;
        }

        /// <summary>A visible line layer of the given name; each pipe is {x1, y1, x2, y2} with its attribute values.</summary>
        private IFeatureClass AddPipeLayer(string layerName, string[] attributes, params object[][] pipes)
        {
            IFieldsEdit fields = new FieldsClass();
            // Every class gets OBJECTID, Shape and P_ENDTIME first, then one string field per
            // attribute name, in the order given.
            foreach (object[] f in new[] { new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "Shape", esriFieldType.esriFieldTypeGeometry }, new object[] { "P_ENDTIME", esriFieldType.esriFieldTypeString } }
                .Concat(attributes.Select(a => new object[] { a, esriFieldType.esriFieldTypeString })))
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = (string)f[0];
                field.Type_2 = (esriFieldType)f[1];
                // Only the geometry field gets a polyline geometry definition.
                if (field.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
                    field.GeometryDef_2 = def;
                }
                fields.AddField(field);
            }
            IFeatureClass fc = workspace.CreateFeatureClass(layerName, fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
            foreach (object[] p in pipes)
            {
                IFeature pipe = fc.CreateFeature();
                // The coordinates are unboxed as double, so they must be given as 0.0 and not 0,
                // or the cast throws InvalidCastException.
                pipe.Shape = Line((double)p[0], (double)p[1], (double)p[2], (double)p[3]);
                // Every pipe gets the same P_ENDTIME value.
                pipe.set_Value(fc.FindField("P_ENDTIME"), "99999999999999");
                for (int i = 0; i < attributes.Length; i++)
                    pipe.set_Value(fc.FindField(attributes[i]), p[4 + i]);
                pipe.Store();
            }
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = fc;
            layer.Name = layerName;
            // Index 0 puts the new layer at the top of the map.
            map.AddLayer(layer, 0);
            return fc;
        }

        private void Click(ITool tool, double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int px, py;
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
            // Only a left-button press is sent, at the pixel of the map point; no move or release
            // follows.
            tool.OnMouseDown(1, 0, px, py);
        }

        /// <summary>Runs the job while a timer hands each modal form it opens to the answer.</summary>
        private static void WithModal(Action job, Action<Form> answer)
        {
            // A Windows Forms timer ticks only while messages are pumped, so its ticks run inside
            // the modal form's own loop and can answer a form that would otherwise block job.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray snapshots the open modal forms, because answering one can close it
                    // and change Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        answer(f);
                };
                timer.Start();
                job();
            }
        }

        private List<string> ElementNames()
        {
            List<string> names = new List<string>();
            IGraphicsContainer g = map.ActiveView.GraphicsContainer;
            g.Reset();
            for (IElement e = g.Next(); e != null; e = g.Next())
                names.Add(((IElementProperties)e).Name);
            return names;
        }

        [Fact]
        public void HorizontalClearanceOfTwoGasPipesIsCheckedAgainstTheStandard()
        {
            string[] fields = { "起点点号", "终点点号", "起点埋深", "终点埋深", "起点高程", "终点高程", "管径", "埋设方式", "压力值" };
            // Two parallel gas pipes 2 units apart, each with diameter 200.
            AddPipeLayer("RQLINE_GX", fields,
                new object[] { 0.0, 50.0, 100.0, 50.0, "R1", "R2", "1.2", "1.2", "10.0", "10.0", "200", "0", "0.1" },
                new object[] { 0.0, 52.0, 100.0, 52.0, "R3", "R4", "1.5", "1.5", "9.7", "9.7", "200", "0", "0.1" });
            SPJJTool tool = Create<SPJJTool>();
            tool.OnClick();
            List<frmSPJJ> shown = new List<frmSPJJ>();
            WithModal(() =>
            {
                Click(tool, 30, 50);
                // A click on each pipe picks the pair, and the result form opens after the second
                // click.
                Click(tool, 30, 52);
            }, f =>
            {
                shown.Add((frmSPJJ)f);
                f.DialogResult = DialogResult.OK;
            });

            frmSPJJ result = Assert.Single(shown);
            Assert.Equal("燃气", result.Pipe1Name);
            // 2 m between centre lines less half of each 200 mm pipe; gas against gas of 0.3 m or less needs 0.4 m.
            Assert.Equal("1.80 米", result.SPJJ);
            Assert.Equal("0.4 米", result.SPGJGF);
            Assert.Equal("符合规范", result.Result);
            // The pipes meet the standard, so no label is requested.
            Assert.False(result.ISLaber);
        }

        [Fact]
        public void FlowArrowsAreDrawnOnDrainPipesInTheExtentAndClearedAgain()
        {
            AddPipeLayer("PSLINE_GX", new[] { "流向" },
                new object[] { 10.0, 20.0, 90.0, 20.0, "0" },
                new object[] { 10.0, 60.0, 90.0, 80.0, "1" });
            // The water layer also has a flow field, but only the two drain pipes get arrows,
            // hence two SpaceFlow elements below.
            AddPipeLayer("JSLINE_GX", new[] { "流向" }, new object[] { 10.0, 40.0, 90.0, 40.0, "0" });

            List<string> shown = new List<string>();
            WithModal(Create<FlowExtentCommand>().OnClick, f =>
            {
                // The message form's text is read from its private msgbox_text field.
                shown.Add(Convert.ToString(f.GetType().GetField("msgbox_text", Any).GetValue(f)));
                f.DialogResult = DialogResult.OK;
            });

            Assert.Equal(new[] { "流向分析完成，已在排水类管线上添加流向符号！" }, shown);
            List<string> names = ElementNames();
            Assert.Equal(2, names.Count(n => n == "SpaceFlow"));

            // Subtype 7 of CleanDMNew removes the SpaceFlow elements.
            Create<CleanDMNew>(7).OnClick();
            Assert.DoesNotContain("SpaceFlow", ElementNames());
        }

        [Fact]
        public void InitialisingTheNetworkBuildsItFromTheCheckedPipeLayer()
        {
            AddPipeLayer("JSLINE_GX", new[] { "起点点号", "终点点号" },
                new object[] { 0.0, 0.0, 10.0, 0.0, "J1", "J2" },
                new object[] { 10.0, 0.0, 20.0, 5.0, "J2", "J3" },
                new object[] { 10.0, 0.0, 10.0, 10.0, "J2", "J4" });
            // The network manager is static, so earlier networks are cleared before this one is
            // built.
            AnalyseComClass.NetWorkManager.Clear();
            InitNetCommand cmd = Create<InitNetCommand>();
            WithModal(cmd.OnClick, f =>
            {
                DevExpress.XtraEditors.CheckedListBoxControl list = (DevExpress.XtraEditors.CheckedListBoxControl)f.GetType().GetField("checkedListBoxControl1", Any).GetValue(f);
                // The first and only layer listed is checked, then the OK handler is invoked
                // directly with null sender and empty args.
                list.SetItemChecked(0, true);
                f.GetType().GetMethod("simpleButton_OK_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
            });

            NetworkManager manager = AnalyseComClass.NetWorkManager["JSLINE_GX"];
            List<DCIC_PointData> linked = null;
            manager.NetWork.GetOterPointFromPointID("J2", ref linked, false);
            // J2 joins three pipes, so its neighbours are J1, J3 and J4, sorted for the
            // comparison.
            Assert.Equal(new[] { "J1", "J3", "J4" }, linked.Select(p => p.PointID).OrderBy(s => s));
            // J3 takes its X from the end of the second pipe, at 20.
            Assert.Equal(20.0, manager.NetWork.GetPointByID("J3").X);
        }
    }
}
