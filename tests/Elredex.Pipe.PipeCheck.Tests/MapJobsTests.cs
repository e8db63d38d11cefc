/*
 * Drives the running main window's map as a user would, reaching its private controls by
 * reflection. The constructor starts the program, takes the map control, clicks the ribbon item
 * that loads the default map and switches the tab control before any test runs. Tests then click
 * ribbon items by name or caption and replay mouse events, with map coordinates turned into
 * control pixels and the message loop pumped after each event so the tool reacts before the next
 * step. Later plays queued steps on a timer for tools that block in their own loop, and Texts
 * reads back the text elements a tool drew.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace Elredex.Pipe.PipeCheck.Tests
{
    /// <summary>
    /// Jobs on the map of the sample SDE data, from the program's start: 打开默认地图 loads it, the
    /// tools are the ribbon's (loaded by the framework from the ribbon XML), and the mouse is pressed, moved and
    /// released on the shown map control as a user does it.
    /// </summary>
    public class MapJobsTests : IDisposable
    {
        private readonly MainForm form;
        /// <summary>
        /// The main window's private map control; every Mouse call, layer lookup and graphics read
        /// goes through it.
        /// </summary>
        private readonly AxMapControl map;

        public MapJobsTests()
        {
            form = ProgramStart.Start();
            map = (AxMapControl)typeof(MainForm).GetField("axMapControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // The default map must be loaded here, because every test's coordinates and layer
            // names assume that data is shown.
            ClickRibbon("打开默认地图");
            ((XtraTabControl)typeof(MainForm).GetField("xtraTabControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedTabPageIndex = 1;
            Application.DoEvents();
        }

        public void Dispose()
        {
            // ToArray copies the list first, because disposing a form removes it from
            // Application.OpenForms and enumerating the live collection would throw.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Dispose();
            ProgramStart.Close(form);
        }

        private void ClickRibbon(string item)
        {
            RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            // First throws when nothing matches, so a renamed item fails the test at once;
            // matching Name as well as Caption lets tests pass internal names such as
            // DisTanceToolNew.
            ribbon.Items.Cast<DevExpress.XtraBars.BarItem>().First(i => i.Name == item || i.Caption == item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A mouse event on the map control at the pixel of map point (x, y).</summary>
        private void Mouse(string what, double x, double y, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int px = 0, py = 0;
            // The pixel depends on the extent shown at this moment, so a pan or zoom between calls
            // moves where the same map point lands.
            map.FromMapPoint(p, ref px, ref py);
            // Invokes the protected Control handler named "On" + what, so what must be an event
            // name such as MouseDown or MouseDoubleClick; the wheel delta is always 0.
            typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { new MouseEventArgs(button, clicks, px, py, 0) });
            Application.DoEvents();
        }

        /// <summary>Runs the steps one per tick while a tool waits for the mouse (a tracked shape, a dialog).</summary>
        private static void Later(params Action[] steps)
        {
            Queue<Action> queue = new Queue<Action>(steps);
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, so its
            // steps run inside whatever modal or tracking loop the tool has entered.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // After the last step one more tick passes before the timer is disposed, so the
                // final step ends a full interval before cleanup.
                if (queue.Count == 0) { timer.Dispose(); return; }
                queue.Dequeue()();
            };
            timer.Start();
        }

        private List<ITextElement> Texts()
        {
            List<ITextElement> list = new List<ITextElement>();
            IGraphicsContainer gc = map.ActiveView.GraphicsContainer;
            // Reset is needed because Next continues from the container's own cursor, which an
            // earlier enumeration may have left at the end.
            gc.Reset();
            for (IElement e = gc.Next(); e != null; e = gc.Next())
                if (e is ITextElement) list.Add((ITextElement)e);
            return list;
        }

        [Fact]
        public void OpenDefaultMap_ShowsTheSampleLayers()
        {
            List<string> names = Enumerable.Range(0, map.LayerCount).Select(i => map.get_Layer(i).Name).ToList();
            Assert.Contains("给水管点", names);
            Assert.Contains("BOUA", names);
            // After the map loads, no form other than the main window may be visible.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f != form && f.Visible);
        }

        [Fact]
        public void MeasureDistance_RubberBandFollowsTheMouse_ThenLabelsTheSegment()
        {
            // The first click fixes the start at 40100, the moves stretch the band, and the second
            // click plus double-click end the segment at 40197.
            ClickRibbon("DisTanceToolNew");
            Mouse("MouseDown", 40100, 30098);
            Mouse("MouseUp", 40100, 30098);
            Mouse("MouseMove", 40150, 30098, MouseButtons.None);
            Mouse("MouseMove", 40197, 30098, MouseButtons.None);
            Mouse("MouseDown", 40197, 30098);
            Mouse("MouseUp", 40197, 30098);
            Mouse("MouseDoubleClick", 40197, 30098, clicks: 2);

            // The label must read 97 (40197 − 40100) within 1.0 once the " 米" suffix is removed;
            // any other text left in it makes double.Parse throw.
            Assert.Equal(97, double.Parse(Texts().First().Text.Replace(" 米", "")), 1.0);
        }

        [Fact]
        public void BalloonText_TrackedFromThePress_ThenSelectedAndDragged()
        {
            ClickRibbon("BalloonCalloutClass");
            // The handler types 阀门 into the form's single text box and clicks its 确定 button;
            // Single throws if the form holds more than one of either.
            using (new Dialogs(null, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "阀门";
                f.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            }))
            {
                // These steps are queued because the press below does not return while the tool
                // tracks, so the move, press and double-click at 40250,30200 play inside that
                // loop.
                Later(() => Mouse("MouseMove", 40250, 30200, MouseButtons.None),
                      () => Mouse("MouseDown", 40250, 30200),
                      () => Mouse("MouseDoubleClick", 40250, 30200, clicks: 2));
                Mouse("MouseDown", 40200, 30150);
            }
            ITextElement text = Texts().Single(t => t.Text == "阀门");
            // The text is anchored where the tracking ended (x 40250), not at the first press at
            // 40200.
            Assert.Equal(40250, ((IPoint)((IElement)text).Geometry).X, 1.0);

            ClickRibbon("MoveElementTool");
            Mouse("MouseDown", 40250, 30200);
            Mouse("MouseMove", 40260, 30220);
            Mouse("MouseUp", 40260, 30220);

            // The same element object is read again: the drag moved it 20 up, from y 30200 to
            // 30220.
            Assert.Equal(30220, ((IPoint)((IElement)text).Geometry).Y, 1.0);
        }

        [Fact]
        public void OpenBookmarkThenSaveBookmark_WritesTheViewAsAMapDocument()
        {
            string folder = Path.Combine(Application.StartupPath, "BookMarks");
            using (new Dialogs(null, f =>
            {
                // Forms are told apart by type name: the bookmark manager gets 默认 selected and
                // opened, and any other form gets 测试书签 typed and its only button clicked.
                if (f.GetType().Name == "FormBookMarkMang")
                {
                    ListView list = (ListView)f.Controls.Find("listView1", true)[0];
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "默认").Selected = true;
                    ((Button)f.Controls.Find("btnOpen", true)[0]).PerformClick();
                }
                else
                {
                    f.Controls.OfType<TextBox>().Single().Text = "测试书签";
                    f.Controls.OfType<Button>().Single().PerformClick();
                }
            }))
            {
                ClickRibbon("地图书签");
                ClickRibbon("保存书签");
            }
            try
            {
                // Splitting on "<Layer " gives one more piece than there are occurrences, so a
                // document with 9 layers splits into 10 pieces and passes.
                Assert.Equal(9, File.ReadAllText(Path.Combine(folder, "测试书签.mxd")).Split(new[] { "<Layer " }, StringSplitOptions.None).Length - 1);
                Assert.True(new FileInfo(Path.Combine(folder, "测试书签.jpg")).Length > 0);
            }
            finally
            {
                // The finally removes every 测试书签 file, so the folder is back to its earlier state
                // even when an assertion fails.
                foreach (string f in Directory.GetFiles(folder, "测试书签.*"))
                    File.Delete(f);
            }
        }

        [Fact]
        public void LayerSelectable_ListsTheMapsLayers()
        {
            ClickRibbon("图层可选");

            // Single throws unless exactly one LayerSelected form is open.
            Form layers = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "LayerSelected");
            TreeView tree = layers.Controls.Find("treelayer", true).OfType<TreeView>().Single();
            // The tree has one root whose children must match the map's layers one to one.
            Assert.Equal(map.LayerCount, tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void CollisionAnalysis_ChosenOnTheRibbon_AsksForItsBuffer()
        {
            List<string> asked = new List<string>();
            // Each form shown records its title and gets DialogResult OK, which closes it when it
            // is modal.
            using (new Dialogs(null, f => { asked.Add(f.Text); f.DialogResult = DialogResult.OK; }))
                ClickRibbon("PZTool");

            Assert.NotEmpty(asked);
        }
    }
}
