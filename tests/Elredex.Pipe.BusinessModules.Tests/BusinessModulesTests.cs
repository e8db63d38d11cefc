/*
 * Runs the 022 forms on a fresh in-memory ArcGIS workspace held in a map control and wired into
 * the program's static handles. The constructor sizes the map, sets the Global map and workspace
 * and the ComClass prefix and time field names, and loads one code row into Chi2EngConversion, so
 * every test starts from the same shared state. With parallel runs off for the assembly, no test
 * can replace these statics while another is using them. Tests build feature classes with
 * CreateClass, then reach private grids and handlers through Field and Call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop.Common;
using ComStructEnumLib;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.BusinessModules;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elredex.Pipe.BusinessModules.Tests
{
    /// <summary>
    /// The forms of part 022 on an in-memory workspace shown in a map control, as the program holds them
    /// (Global.MapControl, Global.axMapControl, Global.SdeFeatureWorkspace).
    /// </summary>
    public class BusinessModulesTests
    {
        /// <summary>
        /// Reaches both private and public instance members, so the tests can read designer fields
        /// and invoke event handlers on the forms.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own map control and
        /// workspace.
        /// </summary>
        private readonly AxMapControl map = new AxMapControl();
        private readonly IFeatureWorkspace workspace;

        public BusinessModulesTests()
        {
            map.Size = new System.Drawing.Size(400, 400);
            // An extent of 0-100 on both axes keeps the sample points at (10,10) and (20,10) in
            // view.
            IEnvelope extent = new EnvelopeClass();
            extent.PutCoords(0, 0, 100, 100);
            map.Extent = extent;
            Global.MapControl = (IMapControlDefault)map.Object;
            Global.axMapControl = map;
            // As the SDE connection sets them (021 DB_SDE_ConnClass).
            ComClass.SdeSeverPre = "SDE.";
            // These are the time field names the forms query; the point class below carries
            // P_ENDTIME to match.
            ComClass.p_starttime = "P_STARTTIME";
            ComClass.p_endtime = "P_ENDTIME";
            // The GUID suffix gives each test its own empty workspace, so creating GH_JS_POINT
            // again does not clash with a class made by an earlier test.
            IWorkspaceName name = new InMemoryWorkspaceFactoryClass().Create("", "bm" + Guid.NewGuid().ToString("N"), null, 0);
            workspace = (IFeatureWorkspace)((IName)name).Open();
            Global.SdeFeatureWorkspace = workspace;
            // The code lists of the system tables (AttCodeConversion): 材质 has the coded kind 铸铁 [3].
            DataTable codes = new DataTable();
            foreach (string c in new[] { "AttName", "databaseid", "Kind", "Code" })
                codes.Columns.Add(c);
            // Values follow the column order: AttName 材质, an empty databaseid, Kind 铸铁 and Code 3,
            // which the editor shows as "铸铁 [3]".
            codes.Rows.Add("材质", "", "铸铁", "3");
            Chi2EngConversion.GetInstance.AttCodeConversionTab = codes;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException; a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Exceptions thrown inside the handler arrive wrapped in a TargetInvocationException.
        /// </summary>
        private static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        /// <summary>
        /// OBJECTID and Shape come first, then each named field as a string, except 埋深, which is a
        /// double; every field gets length 20.
        /// </summary>
        private IFeatureClass CreateClass(string className, esriGeometryType shapeType, params string[] stringFields)
        {
            IFieldsEdit fields = new FieldsClass();
            List<object[]> defs = new List<object[]> { new object[] { "OBJECTID", esriFieldType.esriFieldTypeOID }, new object[] { "Shape", esriFieldType.esriFieldTypeGeometry } };
            defs.AddRange(stringFields.Select(f => new object[] { f, f == "埋深" ? esriFieldType.esriFieldTypeDouble : esriFieldType.esriFieldTypeString }));
            foreach (object[] f in defs)
            {
                IFieldEdit field = new FieldClass();
                field.Name_2 = (string)f[0];
                field.Type_2 = (esriFieldType)f[1];
                field.Length_2 = 20;
                // Only the geometry field gets a GeometryDef, and it sets only the shape type.
                if (field.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IGeometryDefEdit def = new GeometryDefClass();
                    def.GeometryType_2 = shapeType;
                    field.GeometryDef_2 = def;
                }
                fields.AddField(field);
            }
            return workspace.CreateFeatureClass(className, fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
        }

        /// <summary>A layer of two planned points P1 and P2 (材质 铸铁 code 3, 埋深 1.23456), both selected.</summary>
        private IFeatureLayer SelectedPointLayer(out IFeatureClass fc)
        {
            fc = CreateClass("GH_JS_POINT", esriGeometryType.esriGeometryPoint, "编号", "材质", "埋深", "P_ENDTIME");
            for (int i = 1; i <= 2; i++)
            {
                IFeature f = fc.CreateFeature();
                IPoint p = new PointClass();
                // P1 lies at (10,10) and P2 at (20,10).
                p.PutCoords(10 * i, 10);
                f.Shape = p;
                f.set_Value(fc.FindField("编号"), "P" + i);
                // The feature stores the code "3", not the kind text; the grid has to map between
                // the two.
                f.set_Value(fc.FindField("材质"), "3");
                f.set_Value(fc.FindField("埋深"), 1.23456);
                f.set_Value(fc.FindField("P_ENDTIME"), "99999999999999");
                f.Store();
            }
            IFeatureLayer layer = new FeatureLayerClass();
            layer.FeatureClass = fc;
            layer.Name = "规划给水点";
            layer.DisplayField = "编号";
            map.AddLayer(layer, 0);
            ((IFeatureSelection)layer).SelectFeatures(null, esriSelectionResultEnum.esriSelectionResultNew, false);
            return layer;
        }

        /// <summary>
        /// Searches the attribute grid's 字段名称 column for the given field. If the field is not
        /// listed, it throws an exception naming it, so the test fails with a clear message.
        /// </summary>
        private static int RowOf(GridView view, string fieldName)
        {
            for (int h = 0; h < view.RowCount; h++)
                if (view.GetRowCellValue(h, "字段名称").ToString() == fieldName)
                    return h;
            throw new InvalidOperationException(fieldName + " not listed");
        }

        [Fact]
        public void EditFeatureAttributes_CodedFieldOffersKindsAndStoresTheCode()
        {
            IFeatureClass fc;
            IFeatureLayer layer = SelectedPointLayer(out fc);
            frmGHEditFeatureAtt frm = new frmGHEditFeatureAtt();
            frm.Show();
            try
            {
                // init fills the grid with the fields of the selected features of the given
                // layers.
                frm.init(new List<IFeatureLayer> { layer });
                GridView view = Field<GridView>(frm, "gridView1");
                int row = RowOf(view, "材质");
                view.FocusedRowHandle = row;
                // Calling the ShowingEditor handler with the 材质 row focused swaps the value
                // column's editor for a combo box that lists each kind as "Kind [Code]".
                Call(frm, "gridView1_ShowingEditor", view, new System.ComponentModel.CancelEventArgs());
                RepositoryItemComboBox editor = Assert.IsType<RepositoryItemComboBox>(view.Columns["字段值"].ColumnEdit);
                Assert.Equal(new object[] { "铸铁 [3]" }, editor.Items.Cast<object>().ToArray());

                view.FocusedRowHandle = RowOf(view, "编号");
                Call(frm, "gridView1_ShowingEditor", view, new System.ComponentModel.CancelEventArgs());
                // A plain text field gets a text editor whose MaxLength is the field length, 20
                // from CreateClass.
                Assert.Equal(20, Assert.IsType<RepositoryItemTextEdit>(view.Columns["字段值"].ColumnEdit).MaxLength);

                fc.GetFeature(1).set_Value(fc.FindField("材质"), "");
                // Picking "铸铁 [3]" must keep only the code: 3 goes into the feature and replaces
                // the text shown in the cell.
                view.SetRowCellValue(row, "字段值", "铸铁 [3]");

                Assert.Equal("3", fc.GetFeature(1).get_Value(fc.FindField("材质")));
                Assert.Equal("3", view.GetRowCellValue(row, "字段值"));
            }
            finally
            {
                frm.Close();
            }
        }

        [Fact]
        public void ChoosePlan_ForEditingWithNoPlanYetCurrent_MakesTheFocusedPlanCurrent()
        {
            // Two plans and no current one, the case in which the edit dialog must adopt the
            // focused plan.
            PlanProject a = new PlanProject { ProjectName = "方案A" }, b = new PlanProject { ProjectName = "方案B" };
            PlanProjectSetHandler.PlanProjects = new List<PlanProject> { a, b };
            PlanProjectSetHandler.CurrentPlanProject = null;
            frmChoosePlanProject frm = new frmChoosePlanProject(enumPlanProjectOperationType.Edit);
            frm.Show();
            try
            {
                Assert.Equal("选择编辑方案", frm.Text);
                // Focusing row 1 marks 方案B as chosen and clears the mark on 方案A.
                Field<GridView>(frm, "gridView1").FocusedRowHandle = 1;
                Assert.False(a.IsChoose);
                Assert.True(b.IsChoose);

                // With no current plan, OK makes the chosen plan current and closes with
                // DialogResult.OK.
                Call(frm, "btnOK_Click", null, EventArgs.Empty);

                Assert.Same(b, PlanProjectSetHandler.CurrentPlanProject);
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the form open for the
                // next test.
                frm.Close();
            }
        }

        [Fact]
        public void CadOutline_ClosedPolylineOrCircle_BecomesTheProjectPolygon()
        {
            frmCreatProject frm = new frmCreatProject();
            try
            {
                // The converter is private, so it is found by reflection. Given a CAD entity, it
                // returns a polygon, or null when the entity encloses no area.
                MethodInfo create = typeof(frmCreatProject).GetMethod("CreateShpFromCadEntity", Any);
                // Coordinates are flat x,y pairs: (0,0), (20,0), (20,10) and (0,10) form a closed
                // 20 by 10 rectangle, so the area is 200.
                AcadLWPolyline outline = new AcadLWPolyline { Coordinates = new double[] { 0, 0, 20, 0, 20, 10, 0, 10 }, Closed = true };
                IArea area = (IArea)create.Invoke(frm, new object[] { outline });
                Assert.Equal(200, area.Area, 6);

                // A circle at (50,50) with radius 10 has an area of π·100 ≈ 314.16, checked to
                // whole units, and XMin = 50 − 10 = 40.
                AcadCircle circle = new AcadCircle { Center = new double[] { 50, 50, 0 }, Radius = 10 };
                IGeometry disc = (IGeometry)create.Invoke(frm, new object[] { circle });
                Assert.Equal(Math.PI * 100, ((IArea)disc).Area, 0);
                Assert.Equal(40, disc.Envelope.XMin, 6);
            }
            finally
            {
                // The form is never shown, so disposing it is enough.
                frm.Dispose();
            }
        }

        [Fact]
        public void CadOutline_OpenPolyline_IsNoProjectPolygon()
        {
            frmCreatProject frm = new frmCreatProject();
            try
            {
                MethodInfo create = typeof(frmCreatProject).GetMethod("CreateShpFromCadEntity", Any);
                // A simple two-point line, not closed: no area.
                AcadLWPolyline line = new AcadLWPolyline { Coordinates = new double[] { 0, 0, 20, 0 } };
                // Invoke passes back the converter's null result.
                Assert.Null(create.Invoke(frm, new object[] { line }));
                // Drawn back to its start (without the closed flag) it encloses an area.
                AcadLWPolyline drawnClosed = new AcadLWPolyline { Coordinates = new double[] { 0, 0, 20, 0, 20, 10, 0, 0 } };
                // The triangle (0,0), (20,0), (20,10) has an area of ½·20·10 = 100.
                Assert.Equal(100, ((IArea)create.Invoke(frm, new object[] { drawnClosed })).Area, 6);
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
