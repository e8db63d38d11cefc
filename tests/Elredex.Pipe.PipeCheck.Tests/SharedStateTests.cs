/*
 * Checks the state that the main window writes to the static Global and to its own private
 * controls after logging in as admin/admin/1. Each test starts its own main window, reaches
 * private fields by name through F, clicks ribbon items by caption and calls map mouse handlers at
 * map coordinates turned into pixels. Because Global is static, the user, database id, snap point
 * and page layout asserted are those left by the latest start. The design-aid test writes to the
 * sample database and deletes what it wrote in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck.BusinessModules;
using Xunit;
using Global = ZenroZo.FrameWork.Global;

namespace Elredex.Pipe.PipeCheck.Tests
{
    /// <summary>
    /// The shared state and events that the main window sets and listens to for the joined parts, each
    /// reached from the program's start with the README's login (admin admin 1), clicked on the ribbon by caption.
    /// </summary>
    public class SharedStateTests : IDisposable
    {
        private readonly MainForm form;

        public SharedStateTests()
        {
            // Login_IsTheCurrentUser and PipeDataBase_IsTheSubDatabaseOfPipes expect "admin" and
            // "1" back from Global after this start.
            form = ProgramStart.Start("admin", "admin", "1");
        }

        public void Dispose()
        {
            // ToList copies first, since disposing a form takes it out of Application.OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                f.Dispose();
            ProgramStart.Close(form);
        }

        private T F<T>(string name)
        {
            // A wrong name makes GetField return null and GetValue throw a NullReferenceException;
            // a wrong T makes the cast throw.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Click(string caption)
        {
            // Matches Caption only, so the displayed text must be passed; First throws when no
            // item has it.
            F<RibbonControl>("ribbon").Items.Cast<BarItem>().First(i => i.Caption == caption).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A mouse event on the main map at the map point (x, y).</summary>
        private void Mouse(string handler, double x, double y)
        {
            // The map is looked up on each call, so it is always the current window's control.
            AxMapControl map = F<AxMapControl>("axMapControl1");
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int px, py;
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
            // handler is the full method name, such as OnMouseDown; no DoEvents follows, so only
            // work the handler does synchronously has happened when it returns.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, px, py, 0) });
        }

        private Form Shown(string typeName)
        {
            // Returns null when no form of that type is open, which callers check with
            // Assert.NotNull.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        [Fact]
        public void Login_IsTheCurrentUser()
        {
            Assert.Equal("admin", Global.CurUser.UserName);
        }

        [Fact]
        public void PipeDataBase_IsTheSubDatabaseOfPipes()
        {
            Assert.Equal("1", Global.PipeDataBaseId);
        }

        [Fact]
        public void MapPrint_ShowsThePrintPageWithTheMap()
        {
            Click("打开默认地图");
            Click("地图打印切换");
            // Switching to print must show the layout page in both tab controls and give the page
            // layout the main map as its focus map, the same object rather than a copy.
            Assert.Same(F<XtraTabPage>("xtraTabPageLayout"), F<XtraTabControl>("xtraTabControlMap").SelectedTabPage);
            Assert.Same(F<XtraTabPage>("xtraTabPage2"), F<XtraTabControl>("xtraTabControl1").SelectedTabPage);
            Assert.Same(F<AxMapControl>("axMapControl1").Map, Global.PageLayoutControl.ActiveView.FocusMap);
        }

        [Fact]
        public void OutputSettings_OpenWithTheShippedSettings()
        {
            Click("数据库管理输出设置");
            Form settings = Shown("SCSZFrm");
            Assert.NotNull(settings);
            // The 300 in textEdit1 and the 给水管线 entry are the values expected from the settings
            // shipped with the program.
            Assert.Equal("300", settings.Controls.Find("textEdit1", true)[0].Text);
            Assert.Contains("给水管线", Global.JCSZ.CFGXJCITEM.TCITEM.TCMCLIST);
        }

        [Fact]
        public void Snapping_SnapsTheClickToAPipePoint()
        {
            Click("打开默认地图");
            Click("检查是否捕捉");
            // A click 1 m off the water point J2 (40100, 30098).
            Mouse("OnMouseDown", 40100.6, 30098.8);
            // Three decimals of tolerance means the click at 40100.6, 30098.8 must be moved
            // exactly onto the point.
            Assert.Equal(40100, Global.DCISnapObj.SnapedPt.X, 3);
            Assert.Equal(30098, Global.DCISnapObj.SnapedPt.Y, 3);
        }

        [Fact]
        public void MeasuredDistance_ShowsInTheStatusLine()
        {
            Click("打开默认地图");
            Click("距离量算");
            // From the water point J2 (40100, 30098) to J3 (40197, 30098).
            Mouse("OnMouseDown", 40100, 30098);
            Mouse("OnMouseUp", 40100, 30098);
            Mouse("OnMouseDown", 40197, 30098);
            Mouse("OnMouseUp", 40197, 30098);
            // Both the current and total distance must lie between 95.00 and 98.99 m with two
            // decimals; the points are 97 apart.
            Assert.Matches("^当前距离:9[5-8]\\.\\d\\d米,总距离:9[5-8]\\.\\d\\d米$", F<BarStaticItem>("barStaticInfo").Caption);
        }

        [Fact]
        public void RectangleQuery_ShowsItsResultInTheResultPanel()
        {
            Click("打开默认地图");
            Click("拉框查询");
            // The drag played while the tool waits in its TrackRectangle: around the water main's west part.
            Timer drag = new Timer { Interval = 50 };
            drag.Tick += delegate
            {
                // Stopping at once makes the tick run one time only.
                drag.Stop();
                Mouse("OnMouseMove", 40120, 30120);
                Mouse("OnMouseUp", 40120, 30120);
            };
            drag.Start();
            // The rectangle runs from 40000,30080 to 40120,30120, the point given by the timer's
            // move and release.
            Mouse("OnMouseDown", 40000, 30080);
            // Pumps the messages the query posted, so the result panel is shown before the checks.
            Application.DoEvents();
            Assert.Equal(DockVisibility.Visible, F<DockPanel>("dockPanelResult").Visibility);
            Assert.Equal("矩形选择查询", F<DockPanel>("dockPanelResult").Text);
            Assert.Equal("ResultControl", F<ControlContainer>("dockPanelResult_Container").Controls[0].GetType().Name);
        }

        [Fact]
        public void DesignAid_APipeSaved_ShowsOnTheMapAtOnce()
        {
            UserInput user = new UserInput(form);
            Click("打开默认地图");
            user.ShowMap();
            // A moment later (the clock of the data counts seconds), a pipe drawn with 辅助设计 and saved.
            System.Threading.Thread.Sleep(1100);
            // The filter is built from the server's time before drawing and used both for the
            // check and for the cleanup, so it matches any feature whose STARTTIME is at or after
            // that second.
            IQueryFilter drawn = new QueryFilterClass { WhereClause = "STARTTIME >= '" + ZenroZo.Utility.DbUtil.GetInstance.GetServerNowDateStr() + "'" };
            Click("辅助设计");
            ((IButtonControl)Shown("frmAssistDesign").Controls.Find("simpleButton_DrawPolyline", true)[0]).PerformClick();
            user.Click(40050, 30130);
            user.Click(40250, 30130);
            // Enter, sent through the protected OnKeyDown, ends the polyline begun by the two
            // clicks at y 30130.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(user.Map, new object[] { new KeyEventArgs(Keys.Enter) });
            using (new Dialogs(null))
                Click("保存编辑");

            // Single throws unless exactly one feature layer is named 规划管线.
            IFeatureLayer planned = Enumerable.Range(0, user.Map.LayerCount).Select(i => user.Map.get_Layer(i)).OfType<IFeatureLayer>().Single(l => l.Name == "规划管线");
            try
            {
                Assert.NotNull(planned.Search(drawn, false).NextFeature());
            }
            finally
            {
                // The sample is shared: the pipe and its two points go again.
                foreach (string name in new[] { "SDE.GHLINE_QDGX", "SDE.GHPOINT_QDGX" })
                {
                    // Every feature that matches the time filter is deleted from both classes,
                    // including any other feature saved in the same window.
                    IFeatureCursor cursor = Global.SdeFeatureWorkspace.OpenFeatureClass(name).Search(drawn, false);
                    for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                        f.Delete();
                }
            }
        }

        [Fact]
        public void Help_FileIsACompiledHelpFile()
        {
            // HelpCommand opens it with the desktop's viewer.
            byte[] head = File.ReadAllBytes(Path.Combine(Application.StartupPath, "入库检查.chm")).Take(4).ToArray();
            // The file's first four bytes must read ITSF in ASCII; ReadAllBytes loads the whole
            // file although only four bytes are used.
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(head));
        }
    }
}
