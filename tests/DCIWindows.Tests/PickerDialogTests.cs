/*
 * Drives the three picker dialogs of a started program through their private handlers, reached by
 * reflection, and checks the query geometry each leaves in Global.QueryGeometry. xUnit builds a
 * new instance for each test, so every test gets its own program start and its own Dispose. Open
 * clicks the ribbon the way a user would and returns the single dialog it opened. Call then runs
 * one handler and pumps messages, and Field reads a control. Parallel runs are turned off because
 * the tests share process-wide state such as Global.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCIWindows.Tests
{
    /// <summary>
    /// The picker dialogs as 014's ribbon commands open them, from the program's start (admin admin 1) on the default
    /// map of the sample SDE data: 图幅统计 (sheet picker), 项目查询 (project picker), 道路查询 (road picker); then driven
    /// through their own handlers. The result is the geometry they hand back with SelectMessage, which the command
    /// keeps as the query shape (Global.QueryGeometry).
    /// </summary>
    public class PickerDialogTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly MainForm main = ProgramStart.Start("admin", "admin", "1");
        /// <summary>
        /// Wraps the main form so ribbon clicks and map display go through the same path a user
        /// takes.
        /// </summary>
        private readonly UserInput user;

        public PickerDialogTests()
        {
            user = new UserInput(main);
        }

        public void Dispose()
        {
            // Disposes any dialogs the test left open under the main form before the program
            // itself is closed.
            foreach (Form f in main.OwnedForms)
                f.Dispose();
            ProgramStart.Close(main);
        }

        /// <summary>The default map opened, then the ribbon item clicked; the dialog it opened.</summary>
        private T Open<T>(string item) where T : Form
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon(item);
            // Single throws if the click opened no dialog of this type, or more than one.
            return main.OwnedForms.OfType<T>().Single();
        }

        private static void Call(object form, string handler, EventArgs e = null)
        {
            // The form itself is passed as sender, and EventArgs.Empty stands in when the handler
            // needs no particular args.
            form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
            // Lets queued messages, such as redraws and invoked work, run before the test reads
            // the results.
            Application.DoEvents();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Any).GetValue(form);
        }

        [Fact]
        public void SheetPicker_ClipHandsBackTheUnionOfTheTypedSheets()
        {
            Form_TFQuery form = Open<Form_TFQuery>("图幅统计");

            Assert.Equal(new[] { "30.00-40.00", "30.00-40.25", "30.25-40.00", "30.25-40.25" }, Field<CheckedListBox>(form, "checkedList_TF").Items.Cast<object>().Select(Convert.ToString).OrderBy(t => t).ToArray());
            // The trailing comma is part of the typed text, as a user leaves it after the last
            // sheet name.
            Field<TextBox>(form, "textBox_TF").Text = "30.00-40.00,30.00-40.25,";
            using (new Dialogs(null))
                Call(form, "simpleButton_Clip_Click");

            IGeometry result = Global.QueryGeometry;
            Assert.NotNull(result);
            // two 250 m sheets side by side
            Assert.Equal(125000, ((IArea)result).Area, 6);
            Assert.Equal(500, result.Envelope.Width, 6);
        }

        [Fact]
        public void SheetPicker_ARectangleOnTheMapTypesTheSheetsItCrosses()
        {
            Form_TFQuery form = Open<Form_TFQuery>("图幅统计");
            IEnvelope drawn = new EnvelopeClass();
            drawn.PutCoords(40300, 30050, 40310, 30060);

            // The drawn 10 by 10 box lies wholly within one sheet, so only that name is typed,
            // with no separator.
            form.GetType().GetMethod("GetIndexByMouseDown", Any).Invoke(form, new object[] { drawn });

            Assert.Equal("30.00-40.25", Field<TextBox>(form, "textBox_TF").Text);
        }

        [Fact]
        public void ProjectPicker_TypedTextFindsTheProject_ApplyHandsBackItsShape()
        {
            Form_XMQuery form = Open<Form_XMQuery>("项目查询");

            // Typing alone fills the result list: no query handler runs before the list is read
            // below.
            Field<DevExpress.XtraEditors.TextEdit>(form, "textEdit_Query").Text = "002";
            ListView list = Field<ListView>(form, "listView_QueryResult");
            Assert.Equal(new[] { "GC2020-002" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            list.Items[0].Selected = true;
            // Both selection and focus are set, as a user's click sets them.
            list.Items[0].Focused = true;
            Call(form, "simpleButton_Apply_Click");

            // Apply keeps the chosen row's project; its outline is 20 by 310, which gives the 6200
            // area below.
            Assert.Equal("GC2020-002", form.m_selCurProj);
            // GC2020-002's outline (燃气管线工程: X 40190..40210, Y 30000..30310).
            Assert.Equal(6200, ((IArea)Global.QueryGeometry).Area, 6);
            Assert.Equal(40190, Global.QueryGeometry.Envelope.XMin, 6);
        }

        [Fact]
        public void ProjectPicker_WithoutItsLayerAsksForItInsteadOfFailing()
        {
            // 项目查询 before any map is opened.
            using (Dialogs dialogs = new Dialogs(null))
            {
                // No map is open yet, so the dialog's layer is missing and the message is captured
                // instead.
                user.Ribbon("项目查询");
                Assert.Equal(new[] { "请加载相应的图层，以作分析！" }, dialogs.Messages.ToArray());
            }
        }

        private static MouseEventArgs At(ListViewItem item)
        {
            item.Selected = true;
            item.Focused = true;
            // The point lies 2 pixels inside the row's bounds, so the click lands on that row.
            return new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 2, item.Bounds.Y + 2, 0);
        }

        [Fact]
        public void RoadPicker_ChosenRoadListsItsCrossingRoads_ApplyGivesItsBuffer()
        {
            Form_RoadQuery form = Open<Form_RoadQuery>("道路查询");
            Field<DevExpress.XtraEditors.TextEdit>(form, "textEdit_Query").Text = "jfl";
            Call(form, "simpleButton_Query_Click");
            ListView roads = Field<ListView>(form, "listView_QueryResult");
            Assert.Equal(new[] { "解放路" }, roads.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            Call(form, "listView_QueryResult_MouseDown", At(roads.Items[0]));

            // 400 is 解放路's span from X 40000 to 40400.
            Assert.Equal(400, ((IPolyline)form.RoadGeometry).Length, 6);
            Assert.Equal(new[] { "人民路" }, Field<ListView>(form, "listView_JCK").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            Call(form, "simpleButton_Apply_Click");
            // Each side of the line's extent grows by the buffer distance of 40.
            IEnvelope box = Global.QueryGeometry.Envelope;
            // 解放路 (X 40000..40400 along Y 30100) buffered by 40.
            Assert.Equal(new[] { 39960.0, 30060.0, 40440.0, 30140.0 }, new[] { box.XMin, box.YMin, box.XMax, box.YMax }.Select(v => Math.Round(v, 6)).ToArray());
        }
    }
}
