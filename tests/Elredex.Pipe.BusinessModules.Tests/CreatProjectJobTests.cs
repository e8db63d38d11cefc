using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCIWindows;
using DevExpress.XtraGrid.Views.Grid;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.BusinessModules.Tests
{
    /// <summary>
    /// 新建工程范围 on the sample SDE data, from the program's own start (README: admin admin 1), clicked on the ribbon
    /// that the framework built from the XML.
    /// </summary>
    public class CreatProjectJobTests : IDisposable
    {
        private readonly MainForm form = ProgramStart.Start("admin", "admin", "1");

        public void Dispose()
        {
            ProgramStart.Close(form);
        }

        [Fact]
        public void CreateProjectArea_DrawnOnTheMap_IsStoredInTheProjectLayer()
        {
            UserInput user = new UserInput(form);
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
            IFeatureLayer layer = (IFeatureLayer)Enumerable.Range(0, Global.MapControl.Map.LayerCount)
                .Select(i => Global.MapControl.Map.get_Layer(i)).Single(l => l.Name == "工程范围");
            IFeatureClass projects = layer.FeatureClass;
            int before = projects.FeatureCount(null);
            user.Ribbon("CreatProjectCommand");
            frmCreatProject frm = Application.OpenForms.OfType<frmCreatProject>().Single();

            // 多边形, then the area drawn on the map (解放路's water lines J3-J4, J4-J5 cross it): four corners, a double click at
            // the last; then 属性 (create).
            typeof(frmCreatProject).GetMethod("simpleButton_SelectPoint_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, EventArgs.Empty });
            user.Polygon(40250, 30050, 40350, 30050, 40350, 30150, 40250, 30150);
            Assert.Equal(4, ((ListView)frm.Controls.Find("lstviewPassPoint", true)[0]).Items.Count);
            // The outline shows on the map while it is made: its red hatching (Global.DrawSymbol) fills the area drawn.
            Assert.InRange(RedPixels(user, 40250, 30050, 40350, 30150), 100, int.MaxValue);
            ((Button)frm.Controls.Find("simpleButton_Creat", true)[0]).PerformClick();

            IFeature created = projects.GetFeature(MaxId(projects));
            try
            {
                Assert.Equal(before + 1, projects.FeatureCount(null));
                // 100 x 100 m, to the screen's pixel.
                Assert.InRange(Math.Abs(((IArea)created.Shape).Area), 9800, 10200);
                Assert.InRange(created.Shape.Envelope.XMin, 40249, 40251);
                // 属性 lists the new area for its attributes: its 工程编号 given, it is current data (the layer's current-data
                // filter shows it), 按工程输出GIS's project picker (项目查询's Form_XMQuery) lists it and writes the water lines in it.
                frmGHEditFeatureAtt edit = Application.OpenForms.OfType<frmGHEditFeatureAtt>().Single();
                GridView view = (GridView)typeof(frmGHEditFeatureAtt).GetField("gridView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                view.SetRowCellValue(Enumerable.Range(0, view.RowCount).Single(h => view.GetRowCellValue(h, "字段名称").ToString() == "工程编号"), "字段值", "GC2026-001");
                edit.Close();
                Assert.NotNull(layer.Search(new QueryFilterClass { WhereClause = "工程编号 = 'GC2026-001'" }, false).NextFeature());
                string mdb = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
                user.Ribbon("按工程输出GIS");
                using (Dialogs dialogs = new Dialogs(mdb, f => f.Close()))
                {
                    Form_XMQuery picker = Application.OpenForms.OfType<Form_XMQuery>().Single();
                    ((TextBox)picker.Controls.Find("textEdit_Query", true)[0]).Text = "GC2026";
                    ListView found = (ListView)picker.Controls.Find("listView_QueryResult", true)[0];
                    Assert.Equal(new[] { "GC2026-001" }, found.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                    found.Items[0].Selected = found.Items[0].Focused = true;
                    typeof(Form_XMQuery).GetMethod("simpleButton_Apply_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { picker, EventArgs.Empty });
                    picker.Close();
                    Assert.Equal(new[] { "导出成功！" }, dialogs.Messages);
                }
                Assert.Equal(2, ((IFeatureWorkspace)new AccessWorkspaceFactoryClass().OpenFromFile(mdb, 0)).OpenFeatureClass("SSLINE_QDGX").FeatureCount(null));
                File.Delete(mdb);
            }
            finally
            {
                // The sample is shared by the other tests: the area drawn here goes again.
                created.Delete();
            }
        }

        [Fact]
        public void CreateProjectArea_WithEveryPointRemoved_HoldsNoOutline()
        {
            UserInput user = new UserInput(form);
            user.Ribbon("OpenDefaultMap");
            user.ShowMap();
            user.Ribbon("CreatProjectCommand");
            frmCreatProject frm = Application.OpenForms.OfType<frmCreatProject>().Single();
            typeof(frmCreatProject).GetMethod("simpleButton_SelectPoint_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, EventArgs.Empty });
            user.Polygon(40250, 30050, 40350, 30050, 40350, 30150, 40250, 30150);

            // The four corners removed one by one (the list picks one row at a time): 移除 on the first row until none is left.
            ListView points = (ListView)frm.Controls.Find("lstviewPassPoint", true)[0];
            using (Dialogs dialogs = new Dialogs(null))
            {
                while (points.Items.Count > 0)
                {
                    points.Items[0].Selected = true;
                    ((Button)frm.Controls.Find("simpleButton_Move", true)[0]).PerformClick();
                }
                Assert.Empty(dialogs.Messages);
            }

            // No outline is left to show or to create.
            Assert.Null(typeof(frmCreatProject).GetField("m_Geometry", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm));
            frm.Close();
        }

        private static int RedPixels(UserInput user, double x1, double y1, double x2, double y2)
        {
            IPoint p = new PointClass();
            int left, bottom, right, top, red = 0;
            p.PutCoords(x1, y1);
            user.Map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out left, out bottom);
            p.PutCoords(x2, y2);
            user.Map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out right, out top);
            using (Bitmap shown = new Bitmap(user.Map.Width, user.Map.Height))
            {
                user.Map.DrawToBitmap(shown, user.Map.ClientRectangle);
                for (int x = Math.Max(left, 0); x < Math.Min(right, shown.Width); x++)
                    for (int y = Math.Max(top, 0); y < Math.Min(bottom, shown.Height); y++)
                    {
                        Color c = shown.GetPixel(x, y);
                        if (c.R > 200 && c.G < 64 && c.B < 64)
                            red++;
                    }
            }
            return red;
        }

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
