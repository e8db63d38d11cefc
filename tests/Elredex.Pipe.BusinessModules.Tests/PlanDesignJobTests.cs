/*
 * Starts the whole application with the administrator login and drives 规划设计 as a user would:
 * ribbon commands, form buttons, and map gestures through UserInput. Each test gets its own
 * MainForm from the field initialiser, and Dispose closes it after the test. Both tests draw into
 * the shipped sample's planned water classes. Their finally blocks delete the drawn line and every
 * feature in the point class, then save the edit before closing the form.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.BusinessModules.Tests
{
    /// <summary>
    /// 规划设计 on the default map's planned water pipes (规划给水管线/管点), from the program's own start (README: admin admin
    /// 1), its buttons running the plan tools that the framework made from the ribbon XML.
    /// </summary>
    public class PlanDesignJobTests : IDisposable
    {
        /// <summary>
        /// The initialiser runs once per test instance, so every test starts the program afresh.
        /// </summary>
        private readonly MainForm form = ProgramStart.Start("admin", "admin", "1");

        public void Dispose()
        {
            ProgramStart.Close(form);
        }

        [Fact]
        public void DrawPlannedLine_StoresTheLineAndAPointAtEachEnd()
        {
            UserInput user = new UserInput(form);
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
            IFeatureClass lines = Class("规划给水管线"), points = Class("规划给水管点");
            // The counts are taken before drawing, so the checks compare against them.
            int linesBefore = lines.FeatureCount(null), pointsBefore = points.FeatureCount(null);
            user.Ribbon("PlanDesignCommand");
            frmPlanDesign frm = Application.OpenForms.OfType<frmPlanDesign>().Single();
            Assert.Equal("规划给水管线", ((ComboBox)frm.Controls.Find("cmb_PipeType", true)[0]).Text);
            // Starting the draw makes the shipped list's plan current, as the next assertion
            // shows.
            Button(frm, "btnStartDraw");
            // The one plan of the shipped list is the plan drawn in.
            Assert.Equal("给水规划方案", Elredex.Pipe.BaseBusiness.PlanProjectSetHandler.CurrentPlanProject.ProjectName);
            Button(frm, "btnDraw");
            // 绘制 runs the plan tool that the ribbon holds under its full name.
            Assert.Equal("Elredex.Pipe.Business.Plugin.PlanProjectDrawTool", ((ESRI.ArcGIS.SystemUI.ICommand)Global.axMapControl.CurrentTool).Name);

            // Three vertices give a bent line whose end lies at Y = 30250, which the range below
            // brackets.
            user.Polygon(40120, 30150, 40200, 30150, 40200, 30250);
            // The new line is taken to be the feature with the highest OID.
            IFeature line = lines.GetFeature(MaxId(lines));
            try
            {
                Assert.Equal(linesBefore + 1, lines.FeatureCount(null));
                Assert.Equal(pointsBefore + 2, points.FeatureCount(null));
                Assert.Equal(3, ((IPointCollection)line.Shape).PointCount);
                // 终点点号 holds the OID of the point stored at the line's end.
                IFeature end = points.GetFeature(Convert.ToInt32(line.get_Value(line.Fields.FindField("终点点号"))));
                Assert.InRange(((IPoint)end.Shape).Y, 30248, 30252);
            }
            finally
            {
                // The sample is shared by the other tests: what was drawn goes again, and the edit is saved.
                line.Delete();
                // Every feature of the point class is gathered first and then deleted.
                IFeatureCursor cursor = points.Search(null, false);
                var drawn = new System.Collections.Generic.List<IFeature>();
                for (IFeature p = cursor.NextFeature(); p != null; p = cursor.NextFeature())
                    drawn.Add(p);
                drawn.ForEach(p => p.Delete());
                // Saving makes the deletions persist in the shared sample.
                Button(frm, "btnSaveEdit");
                using (new Dialogs(null))
                    frm.Close();
            }
        }

        [Fact]
        public void EditPlannedPointAttributes_SelectedByRectangle_StoresTheEditedValue()
        {
            UserInput user = new UserInput(form);
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
            IFeatureClass lines = Class("规划给水管线"), points = Class("规划给水管点");
            user.Ribbon("PlanDesignCommand");
            frmPlanDesign frm = Application.OpenForms.OfType<frmPlanDesign>().Single();
            Button(frm, "btnStartDraw");
            Button(frm, "btnDraw");
            // A two-vertex line is drawn; its start is at (40120, 30150).
            user.Polygon(40120, 30150, 40200, 30150);
            IFeature line = lines.GetFeature(MaxId(lines));
            // 起点点号 holds the OID of the point at the line's start.
            int start = Convert.ToInt32(line.get_Value(line.Fields.FindField("起点点号")));
            try
            {
                // 属性编辑, then a rectangle round the line's start: its point (and the line) are listed, the point shown.
                Button(frm, "btnPropertyEdit");
                // The dragged rectangle, 40110–40130 by 30140–30160, contains the start point and
                // crosses the line.
                user.Drag(40110, 30140, 40130, 30160);
                frmGHEditFeatureAtt edit = Application.OpenForms.OfType<frmGHEditFeatureAtt>().Single();
                TreeView tree = (TreeView)edit.Controls.Find("treeView1", true)[0];
                Assert.Equal(new[] { "规划给水管点", "规划给水管线" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                GridView view = (GridView)typeof(frmGHEditFeatureAtt).GetField("gridView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                // Single fails unless 物探点号 is listed exactly once.
                int row = Enumerable.Range(0, view.RowCount).Single(h => view.GetRowCellValue(h, "字段名称").ToString() == "物探点号");

                view.SetRowCellValue(row, "字段值", "GH1");

                // The edited value reaches the stored start point itself.
                Assert.Equal("GH1", points.GetFeature(start).get_Value(points.FindField("物探点号")));
                edit.Close();
            }
            finally
            {
                line.Delete();
                IFeatureCursor cursor = points.Search(null, false);
                var drawn = new System.Collections.Generic.List<IFeature>();
                for (IFeature p = cursor.NextFeature(); p != null; p = cursor.NextFeature())
                    drawn.Add(p);
                drawn.ForEach(p => p.Delete());
                Button(frm, "btnSaveEdit");
                using (new Dialogs(null))
                    frm.Close();
            }
        }

        /// <summary>
        /// DoEvents runs the messages the click queued before the test goes on.
        /// </summary>
        private static void Button(Form frm, string name)
        {
            ((Button)frm.Controls.Find(name, true)[0]).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Only top-level layers are searched, and Single throws unless exactly one has the given
        /// name.
        /// </summary>
        private static IFeatureClass Class(string layerName)
        {
            return ((IFeatureLayer)Enumerable.Range(0, Global.MapControl.Map.LayerCount)
                .Select(i => Global.MapControl.Map.get_Layer(i)).Single(l => l.Name == layerName)).FeatureClass;
        }

        /// <summary>
        /// Returns −1 for an empty class; otherwise it returns the largest OID found by a full
        /// scan.
        /// </summary>
        private static int MaxId(IFeatureClass fc)
        {
            int max = -1;
            IFeatureCursor cursor = fc.Search(null, false);
            for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                max = Math.Max(max, f.OID);
            return max;
        }
    }
}
