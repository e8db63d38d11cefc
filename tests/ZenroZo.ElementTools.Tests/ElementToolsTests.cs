/*
 * Exercises the map-marking tools on a started program's default map. Each test picks a ribbon
 * command, then feeds clicks, double clicks, drags and keys to the shown map control at map
 * coordinates turned into pixels, and reads back the graphics container's elements by name, text,
 * symbol or geometry. The constructor opens and shows the map and subscribes to the global message
 * event, collecting messages into a list that Dispose unsubscribes before the base cleanup runs.
 * The assembly attribute runs the tests one at a time, since they share the one process's static
 * state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.PipeCheck;
using Xunit;
using ZenroZo.FrameWork;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.ElementTools.Tests
{
    /// <summary>
    /// The tools of part 009 from the program's start (admin admin 1) on its default map of the sample SDE data: picked
    /// on the ribbon, then driven with the mouse and keys on the shown map control at map points, reading the map's
    /// graphics afterwards. (The distance tool, balloon text and dragging a text: 024's MapJobsTests.)
    /// </summary>
    public class ElementToolsTests : StartedProgram
    {
        /// <summary>
        /// Includes NonPublic so reflection can reach Control's protected On* handlers and the
        /// dialogs' private fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly AxMapControl map;
        /// <summary>
        /// Filled in the order the program raises messages; the area test reads only the last one.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Kept in a field so that the same delegate instance can be removed in Dispose.
        /// </summary>
        private readonly Global.OutputMessageEventHandler onMessage;

        public ElementToolsTests()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            // Taken only after the default map is opened and shown, so every tool below acts on
            // that control.
            map = user.Map;
            onMessage = (s, m) => messages.Add(m);
            // The event is static, so without the matching removal, later tests' messages would
            // keep landing in this instance's list.
            Global.OutputMessageEvent += onMessage;
        }

        public override void Dispose()
        {
            Global.OutputMessageEvent -= onMessage;
            base.Dispose();
        }

        /// <summary>The map point a click at (x, y) lands on (the pixel's).</summary>
        private IPoint At(double x, double y)
        {
            // Round-trips the point through its pixel, so expected values match where a click
            // really lands rather than the exact coordinates typed.
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int px, py;
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
            return map.ToMapPoint(px, py);
        }

        private void Send(string handler, EventArgs e)
        {
            // Calls Control's protected handler on the map control; DoEvents then lets the tool
            // finish its work before the asserts run.
            typeof(Control).GetMethod(handler, Any).Invoke(map, new object[] { e });
            Application.DoEvents();
        }

        private void DoubleClick(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int px, py;
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
            // A click count of 2 marks the event as a double click.
            Send("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, px, py, 0));
        }

        private List<IElement> Elements()
        {
            List<IElement> list = new List<IElement>();
            IGraphicsContainer gc = map.ActiveView.GraphicsContainer;
            // Reset is needed before Next, or the enumeration would carry on from where an earlier
            // call left it; Next returns null at the end.
            gc.Reset();
            for (IElement e = gc.Next(); e != null; e = gc.Next())
                list.Add(e);
            return list;
        }

        private static string Name(IElement e)
        {
            // Each element's name is how the tests tell the tools' graphics apart.
            return ((IElementProperties)e).Name;
        }

        /// <summary>扯旗标注 across 解放路's water and gas mains at x 40050, the label put at (40070, labelY).</summary>
        private void Flag(double labelY = 30130)
        {
            user.Ribbon("扯旗标注");
            // These two clicks draw a short line at x 40050 that crosses the water and gas mains;
            // the third click places the label.
            user.Click(40050, 30090);
            user.Click(40050, 30110);
            user.Click(40070, labelY);
        }

        /// <summary>Flags 1 to 10: the first as <see cref="Flag"/> puts it, the others with their labels further up.</summary>
        private void TenFlags()
        {
            // Only flag 1's label sits at y 30130, which sets it apart from the nine labels put at
            // y 30400.
            Flag();
            for (int i = 2; i <= 10; i++)
                Flag(30400);
        }

        [Fact]
        public void AreaTool_LabelsThePolygonArea()
        {
            user.Ribbon("面积量算（标注）");
            user.Click(40010, 30010);
            user.Click(40050, 30010);
            user.Click(40050, 30040);
            DoubleClick(40050, 30040);

            // Twice a triangle's area is the absolute cross product of two sides. With the typed
            // corners this gives 40 × 30 / 2 = 600.00, while the pixel-snapped points may differ
            // slightly.
            IPoint a = At(40010, 30010), b = At(40050, 30010), c = At(40050, 30040);
            double area = Math.Abs((b.X - a.X) * (c.Y - a.Y) - (c.X - a.X) * (b.Y - a.Y)) / 2;
            // The message and the label format the same number with different spacing, so both are
            // checked.
            Assert.Equal("面积:" + area.ToString("0.00") + "平方米", messages.Last());
            ITextElement label = Elements().OfType<ITextElement>().Single();
            Assert.Equal("面积 :  " + area.ToString("0.00") + " 平方米", label.Text);
        }

        [Fact]
        public void DistanceLabelTool_EndedByADoubleClick_LabelsEachSegmentAndTheTotal()
        {
            user.Ribbon("距离量算（标注）");
            // Along the water pipes from J2 over J3 to J6, ended by a double click at J6.
            user.Polygon(40100, 30098, 40197, 30098, 40197, 30200);

            // With the typed points, the distances are 97 m and 102 m, a total of 199 m. The
            // snapped points are used instead, because those are where the clicks landed.
            IPoint j2 = At(40100, 30098), j3 = At(40197, 30098), j6 = At(40197, 30200);
            double first = ((IProximityOperator)j2).ReturnDistance(j3), second = ((IProximityOperator)j3).ReturnDistance(j6);
            Assert.Equal(new[] { first.ToString("0.00") + " 米", second.ToString("0.00") + " 米", "总距离：" + (first + second).ToString("0.00") + " 米" },
                Elements().OfType<ITextElement>().Select(t => t.Text).ToArray());
        }

        [Fact]
        public void CleanCL_RemovesOnlyMeasurements()
        {
            user.Ribbon("距离量算");
            user.Click(40010, 30010);
            user.Click(40040, 30050);
            // The double click ends the measurement line; the point mark that follows is named
            // GeoElement.
            DoubleClick(40040, 30050);
            user.Ribbon("点标注");
            user.Click(40020, 30030);
            IElement mark = Elements().Single(e => Name(e) == "GeoElement");
            Assert.Equal(At(40020, 30030).X, ((IPoint)mark.Geometry).X, 6);

            // Clearing must take the measurement's graphics but leave the point mark alone.
            user.Ribbon("清除测量");

            Assert.Equal(new[] { "GeoElement" }, Elements().Select(Name).ToArray());
        }

        [Fact]
        public void FlagAttributeTool_LabelsThePipesCrossedByTheLine()
        {
            Flag();

            List<IElement> all = Elements();
            // The suffix _1 is the flag's number, shared by its three elements in this order.
            Assert.Equal(new[] { "FixedRefFlagLaberGroup_1", "TowLineRefFlagLaberGroup_1", "RefFlagLaberGroup_1" }, all.Select(Name).ToArray());
            // The label's header and one row per pipe crossed, with the default label fields (pipe_laberfield): the water
            // main J1-J2 entered twice and the gas main Q1-Q2.
            IGroupElement label = (IGroupElement)all[2];
            // Elements 1 to 4 are the header and three rows. The columns are padded with spaces,
            // hence the split that drops empty entries.
            string[][] rows = Enumerable.Range(1, 4).Select(i => ((ITextElement)label.get_Element(i)).Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            Assert.Equal(new[] { "类型", "管径", "材质" }, rows[0]);
            Assert.Equal(new[] { "给水", "300", "球墨铸铁" }, rows[1]);
            Assert.Equal(new[] { "给水", "300", "球墨铸铁" }, rows[2]);
            Assert.Equal(new[] { "燃气", "160", "PE" }, rows[3]);
        }

        [Fact]
        public void MoveElementTool_DragsAFlagWithItsLeader_RestylesTheLeader_AndDeleteRemovesBoth()
        {
            Flag();
            IElement group = Elements().Single(e => Name(e) == "RefFlagLaberGroup_1");
            IEnvelope before = group.Geometry.Envelope;
            // The centre of the label's envelope is where the drag grabs it.
            double x = (before.XMin + before.XMax) / 2, y = (before.YMin + before.YMax) / 2;

            user.Ribbon("选择标注");
            Send("OnMouseDown", Mouse(x, y));
            Send("OnMouseMove", Mouse(x + 10, y + 10));
            Send("OnMouseUp", Mouse(x + 10, y + 10));

            group = Elements().Single(e => Name(e) == "RefFlagLaberGroup_1");
            // Zero decimal places allow for the pixel rounding of the 10-unit drag.
            Assert.Equal(before.XMin + 10, group.Geometry.Envelope.XMin, 0);
            IPolyline leader = (IPolyline)Elements().Single(e => Name(e) == "TowLineRefFlagLaberGroup_1").Geometry;
            // The leader's start stays on the first flag click on the pipe, while the label moves.
            Assert.Equal(At(40050, 30090).X, leader.FromPoint.X, 6);

            // A double click on the leader opens 符号选择 on the line symbols of the shipped Styles/地形.ServerStyle: 陡坎
            // picked, width 2.5, 确定 restyles the leader. Chosen again, the tool offers the same list.
            string[] topographic = { "首曲线", "计曲线", "陡坎", "单线河", "沟渠", "铁路", "公路", "围墙", "电力线", "县级行政区界" };
            List<string[]> lists = new List<string[]>();
            IStyleGalleryItem picked = null;
            // The leader's midpoint is clicked to select it and then double-clicked to open the
            // symbol dialog.
            double lx = (leader.FromPoint.X + leader.ToPoint.X) / 2, ly = (leader.FromPoint.Y + leader.ToPoint.Y) / 2;
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                ListBox items = f.Controls.OfType<ListBox>().Single();
                lists.Add(items.Items.Cast<IStyleGalleryItem>().Select(i => i.Name).ToArray());
                items.SelectedIndex = Array.IndexOf(lists.Last(), "陡坎");
                picked = (IStyleGalleryItem)items.SelectedItem;
                f.Controls.OfType<NumericUpDown>().Single().Value = 2.5M;
                f.Controls.OfType<Button>().Single(b => b.Text == "确定").PerformClick();
            }))
            {
                user.Click(lx, ly);
                DoubleClick(lx, ly);
                Assert.Empty(dialogs.Messages);
            }
            Assert.Equal(new[] { topographic }, lists);
            ILineSymbol restyled = ((ILineElement)Elements().Single(e => Name(e) == "TowLineRefFlagLaberGroup_1")).Symbol;
            // The test requires the leader to carry the picked gallery item's own symbol object.
            Assert.Same(picked.Item, restyled);
            Assert.Equal(2.5, restyled.Width);

            user.Ribbon("选择标注");
            // This time the dialog is cancelled; its list must match the first one's.
            using (Dialogs dialogs = new Dialogs(null, f =>
            {
                lists.Add(f.Controls.OfType<ListBox>().Single().Items.Cast<IStyleGalleryItem>().Select(i => i.Name).ToArray());
                f.Controls.OfType<Button>().Single(b => b.Text == "取消").PerformClick();
            }))
            {
                user.Click(lx, ly);
                DoubleClick(lx, ly);
                Assert.Empty(dialogs.Messages);
            }
            Assert.Equal(new[] { topographic, topographic }, lists);

            // A click at the moved label's new place selects flag 1 again, and Delete then removes
            // all three of its elements.
            user.Click(x + 10, y + 10);
            Send("OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.DoesNotContain(Elements(), e => Name(e).EndsWith("RefFlagLaberGroup_1"));
        }

        [Fact]
        public void MoveElementTool_DeleteOfFlag1_KeepsFlag10()
        {
            // Flag 10's names begin with flag 1's full names, so the delete must not catch them
            // too.
            TenFlags();
            IEnvelope first = Elements().Single(e => Name(e) == "RefFlagLaberGroup_1").Geometry.Envelope;

            user.Ribbon("选择标注");
            user.Click((first.XMin + first.XMax) / 2, (first.YMin + first.YMax) / 2);
            Send("OnKeyDown", new KeyEventArgs(Keys.Delete));

            Assert.DoesNotContain(Elements(), e => Name(e).EndsWith("RefFlagLaberGroup_1"));
            // EndsWith("RefFlagLaberGroup_1") does not match "..._10", so this line checks that
            // flag 10 is still there.
            Assert.Equal(new[] { "FixedRefFlagLaberGroup_10", "TowLineRefFlagLaberGroup_10", "RefFlagLaberGroup_10" }, Elements().Select(Name).Where(n => n.EndsWith("_10")).ToArray());
        }

        /// <summary>
        /// Works like DoubleClick but with a click count of 1, for the drag's down, move and up
        /// events.
        /// </summary>
        private MouseEventArgs Mouse(double x, double y)
        {
            IPoint p = new PointClass();
            p.PutCoords(x, y);
            int px, py;
            map.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(p, out px, out py);
            return new MouseEventArgs(MouseButtons.Left, 1, px, py, 0);
        }

        [Fact]
        public void SaveAndReadElements_RoundTripASelectedFlagThroughABlbFile()
        {
            // Flag 1 of ten: flag 10's graphics, whose names also hold flag 1's, stay out of the file.
            TenFlags();
            ((IGraphicsContainerSelect)map.Map).SelectElement(Elements().Single(e => Name(e) == "RefFlagLaberGroup_1"));
            // A unique temporary path keeps runs apart; the same path is given to both the save
            // and the read.
            string file = Path.Combine(Path.GetTempPath(), "marks" + Guid.NewGuid().ToString("N") + ".blb");
            using (Dialogs dialogs = new Dialogs(file))
            {
                user.Ribbon("保存标注");
                Assert.Contains("保存成功！", dialogs.Messages);
            }
            user.Ribbon("清除所有标注");
            // Clearing everything first means whatever appears after reading can only have come
            // from the file.
            Assert.Empty(Elements());

            using (new Dialogs(file))
                user.Ribbon("读取标注");

            List<IElement> back = Elements();
            Assert.Equal(new[] { "FixedRefFlagLaberGroup_1", "TowLineRefFlagLaberGroup_1", "RefFlagLaberGroup_1" }, back.Select(Name).ToArray());
            // The fourth row is the gas main's row; its spaced text is trimmed before comparing.
            Assert.Equal("燃气  160     PE", ((ITextElement)((IGroupElement)back[2]).get_Element(4)).Text.Trim());
            File.Delete(file);
        }
    }
}
