using System;
using System.Data.OracleClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ComStructEnumLib;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Xunit;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.CydeTix.Tests
{
    /// <summary>
    /// An edit session as the host runs it: Common.StartEdit on the map control's Object, features added or
    /// deleted through Common, then the commands (created as the framework creates them, OnCreate with the
    /// map control's Object) clicked. The start/end time fields and the server clock (Oracle's sysdate) are
    /// those the login sets up.
    /// </summary>
    public class CydeTixTests : IDisposable
    {
        private const string Current = "99999999999999";
        private readonly AxMapControl map = new AxMapControl();
        private readonly IFeatureWorkspace workspace;
        private readonly OracleConnection con;

        public CydeTixTests()
        {
            map.Size = new System.Drawing.Size(200, 200);
            Global.MapControl = (IMapControlDefault)map.Object;
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "cydetix" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            Global.SdeFeatureWorkspace = workspace;
            Global.CurUser = new ZenroZo.Security.User { UserName = "tester" };
            ComClass.p_starttime = "STARTTIME";
            ComClass.p_endtime = "ENDTIME";
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zz_cydetix_test.db");
            File.WriteAllBytes(db, new byte[0]);
            con = new OracleConnection("user id=u;password=p;data source=ZZCYDETIXTEST");
            con.Open();
            new OracleCommand("CREATE TABLE SECURITY_LOGGER (LOGID NUMBER, USERLOG VARCHAR2(50), COMPUTERLOG VARCHAR2(100), DATELOG VARCHAR2(30), EVENTLOG VARCHAR2(255), IPLOG VARCHAR2(50))", con).ExecuteNonQuery();
            DbUtil.GetInstance.SetOraCon(con);
        }

        public void Dispose()
        {
            map.Dispose();
        }

        private IFeatureClass Class(string name, bool history)
        {
            IFieldsEdit fields = new FieldsClass();
            string[] names = history ? new[] { "OBJECTID", "SHAPE", "GXBH", "STARTTIME", "ENDTIME", "SJLX" } : new[] { "OBJECTID", "SHAPE", "GXBH", "STARTTIME", "ENDTIME" };
            foreach (string n in names)
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = n;
                field.Type_2 = n == "OBJECTID" ? esriFieldType.esriFieldTypeOID : n == "SHAPE" ? esriFieldType.esriFieldTypeGeometry : esriFieldType.esriFieldTypeString;
                if (n == "SHAPE")
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
                    field.GeometryDef_2 = def;
                }
                fields.AddField(field);
            }
            return workspace.CreateFeatureClass(name, fields, null, null, esriFeatureType.esriFTSimple, "SHAPE", "");
        }

        private static IGeometry Line(double x1, double y1, double x2, double y2)
        {
            IPointCollection line = new PolylineClass();
            IPoint a = new PointClass(); a.PutCoords(x1, y1);
            IPoint b = new PointClass(); b.PutCoords(x2, y2);
            object missing = Type.Missing;
            line.AddPoint(a, ref missing, ref missing);
            line.AddPoint(b, ref missing, ref missing);
            return (IGeometry)line;
        }

        private static string Value(IFeature f, string field)
        {
            return Convert.ToString(f.get_Value(f.Fields.FindField(field)));
        }

        private static T Command<T>(object hook) where T : ESRI.ArcGIS.SystemUI.ICommand
        {
            T cmd = (T)typeof(T).Assembly.CreateInstance(typeof(T).FullName);
            cmd.OnCreate(hook);
            return cmd;
        }

        [Fact]
        public void UndoThenSave_DropsTheUndoneNewFeature()
        {
            IFeatureClass fc = Class("JSLINE", false);
            Assert.True(Common.StartEdit((IMapControlDefault)map.Object, workspace, false));
            IFeature f = fc.CreateFeature();
            f.Shape = Line(0, 0, 10, 0);
            Common.AddFeature(f, true);
            Assert.Equal(Common.CurEditTimeStr, Value(f, "STARTTIME"));
            Assert.Equal(Current, Value(f, "ENDTIME"));

            UndoCommand undo = Command<UndoCommand>(map.Object);
            Assert.True(undo.Enabled);
            undo.OnClick();
            // Undone: ended at the edit time, so no longer current; waiting on the redo stack.
            Assert.Equal(Value(f, "STARTTIME"), Value(fc.GetFeature(f.OID), "ENDTIME"));
            Assert.False(undo.Enabled);
            Assert.Equal(1, Common.RedoStack.Count);

            SaveEditsCommand save = Command<SaveEditsCommand>(map.Object);
            using (Dialogs dialogs = new Dialogs(null))
            {
                Assert.True(save.Enabled);
                save.OnClick();
                Assert.Contains("保存编辑操作成功！", dialogs.Messages);
            }
            Assert.Equal(0, fc.FeatureCount(null));
        }

        [Fact]
        public void SaveWithArchive_CopiesTheDeletedFeatureIntoItsHistoryClass()
        {
            IFeatureClass fc = Class("JSLINE", false);
            IFeatureClass his = Class("H_JSLINE", true);
            IFeature f = fc.CreateFeature();
            f.Shape = Line(0, 0, 10, 0);
            f.set_Value(fc.FindField("GXBH"), "JS1");
            f.set_Value(fc.FindField("STARTTIME"), "20200101000000");
            f.set_Value(fc.FindField("ENDTIME"), Current);
            f.Store();

            Common.StartEdit((IMapControlDefault)map.Object, workspace, false);
            Common.DeleteFeature(f, true);
            Assert.Equal(Common.CurEditTimeStr, Value(f, "ENDTIME"));

            // The archive question: yes, with the kind of change typed in.
            using (Dialogs dialogs = new Dialogs(null, form =>
            {
                YESORNOFrm ask = form as YESORNOFrm;
                if (ask == null) return;
                form.Controls.Find("textSJLX", true)[0].Text = "拆除";
                ((SimpleButton)form.Controls.Find("buttonYes", true)[0]).PerformClick();
            }))
            {
                Command<SaveEditsCommand>(map.Object).OnClick();
                Assert.Contains("保存编辑操作成功！", dialogs.Messages);
            }
            Assert.Equal(0, fc.FeatureCount(null));
            Assert.Equal(1, his.FeatureCount(null));
            IFeature h = his.Search(null, false).NextFeature();
            Assert.Equal("JS1", Value(h, "GXBH"));
            Assert.Equal("20200101000000", Value(h, "STARTTIME"));
            Assert.NotEqual(Current, Value(h, "ENDTIME"));
            Assert.Equal("拆除", Value(h, "SJLX"));
            Assert.Equal(10, ((IPolyline)h.Shape).Length, 6);
        }
    }
}
