/*
 * Drives the check and settings windows of the database-management ribbon in the started program.
 * Each test clicks a ribbon item and finds the window it opened among the main window's owned
 * forms. It reaches that window's private controls by reflection, presses a button, and asserts on
 * the grid, global settings or map layer the press changed. The constructor loads the default map
 * before every test, and Dispose closes every owned window, so the next test's lookup sees only
 * its own window. Tests that change shared state (JCSZ.xml, the label-settings table) restore it
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.PipeCheck;
using Elredex.Pipe.PipeCheck.BusinessModules;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using Xunit;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin.Tests
{
    /// <summary>
    /// 023's check and settings jobs on the sample SDE data (its planted faults: point J4 and line J1-J2 entered
    /// twice, gas line Q9-Q10 off its end point), from the program's start (admin admin 1) and its default map, clicked on the 数据库管理 ribbon.
    /// </summary>
    public class CheckJobsTests : StartedProgram
    {
        /// <summary>
        /// Instance members of any visibility, so the helpers can reach designer-generated control
        /// fields and the protected Control.OnClick.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public CheckJobsTests()
        {
            // Every test starts from the default map, because the checks and the layer lookups
            // below read their layers from it.
            user.Ribbon("OpenDefaultMap");
        }

        public override void Dispose()
        {
            // Done before the base disposal, so no window left by this test can make Opened<T>'s
            // Single fail in the next one.
            foreach (Form owned in form.OwnedForms)
                owned.Close();
            base.Dispose();
        }

        /// <summary>The window a command opened (owned by the main window).</summary>
        private T Opened<T>(string item) where T : Form
        {
            user.Ribbon(item);
            // Single throws when the item opened no window of type T or more than one, and that is
            // how a test fails if a command does not open its form.
            return form.OwnedForms.OfType<T>().Single();
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a field by name whatever its visibility; a misspelt name makes GetField return
            // null and the call throw.
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static void Press(SimpleButton button)
        {
            // Calling OnClick directly raises the button's Click handlers even when the window is
            // not visible or focused; DoEvents then runs what the handlers posted before the test
            // asserts.
            typeof(Control).GetMethod("OnClick", Any).Invoke(button, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        [Fact]
        public void CheckSettings_SavesWhatTheChecksReadToJCSZXml()
        {
            // The settings file beside the program; its bytes are kept first and written back in
            // finally, so later tests read the shipped settings again.
            string file = Path.Combine(Application.StartupPath, "JCSZ.xml");
            byte[] shipped = File.ReadAllBytes(file);
            try
            {
                JCSZFrm frm = Opened<JCSZFrm>("检查设置");
                // The box at index 3 of textSPJJ is set to 25, and both the in-memory settings and
                // the reloaded file must then hold 25 in SPJJ.
                Field<TextEdit[]>(frm, "textSPJJ")[3].Text = "25";
                using (Dialogs dialogs = new Dialogs(null))
                {
                    Press(Field<SimpleButton>(frm, "simpleButton1"));
                    // Exactly one message is expected during the save, the success message.
                    Assert.Equal(new[] { "保存成功！" }, dialogs.Messages);
                }

                // The save must reach both Global.JCSZ, which the checks read, and the file, which
                // is reloaded here through the XML serializer; the layer list stays as shipped.
                Assert.Equal(25, Global.JCSZ.CFGXJCITEM.SPJJ);
                Assert.Equal(25, Elredex.Framework.ObjectXMLSerializer<JCSZClass>.Load(file).CFGXJCITEM.SPJJ);
                Assert.Equal(new[] { "给水管线", "燃气管线" }, Global.JCSZ.CFGXJCITEM.TCITEM.TCMCLIST);
            }
            finally { File.WriteAllBytes(file, shipped); }
        }

        [Fact]
        public void PipePointCheck_ListsThePointEnteredTwice()
        {
            PipePointCheckFrm frm = Opened<PipePointCheckFrm>("CheckGD");
            Press(Field<SimpleButton>(frm, "simpleButton2"));

            List<PipePointClass> found = (List<PipePointClass>)Field<GridControl>(frm, "gridControl1").DataSource;
            // Both copies of J4 are listed, each flagged as a repeated point, and they share the
            // same FW value.
            Assert.Equal(new[] { "J4", "J4" }, found.Select(p => p.GDBH).ToArray());
            Assert.All(found, p => Assert.Equal("管点重复", p.ErrorType));
            Assert.Equal(found[0].FW, found[1].FW);
        }

        [Fact]
        public void ImportTopologyCheck_FillsTheMainWindowsTopologyTab()
        {
            AllTopoFrm frm = Opened<AllTopoFrm>("入库拓扑检查");
            // The checked items are read as strings in list order, so the first six can be
            // compared by position.
            string[] layers = Field<CheckedListBoxControl>(frm, "checkedListLayers").CheckedItems.Cast<object>().Select(Convert.ToString).ToArray();
            Assert.Equal(new[] { "给水管点", "燃气管点", "给水管线", "燃气管线", "规划管线", "规划给水管线" }, layers.Take(6));
            // then the empty point and line layers of the map's other 34 pipe kinds
            Assert.Equal(68, layers.Skip(6).Count(l => l.EndsWith("管点") || l.EndsWith("管线")));
            // 74 = the 6 named layers + the 68 point and line layers counted above.
            Assert.Equal(74, layers.Length);
            // The box a click at the end of the label 垂直净距's row reaches is the vertical clearance's.
            LabelControl vertical = frm.Controls.OfType<LabelControl>().Single(l => l.Text == "垂直净距");
            // A point 20 pixels in from the client area's right edge and 5 below the label's top
            // must hit textCZJJ, so the box sits on the same row as its label.
            Assert.Same(Field<TextEdit>(frm, "textCZJJ"), frm.GetChildAtPoint(new System.Drawing.Point(frm.ClientSize.Width - 20, vertical.Top + 5)));
            Press(Field<SimpleButton>(frm, "simpleButton1"));

            // The check writes its results to the main window's topology grid reached through
            // SystemHandler, not to a grid of its own window.
            List<TopoCheckItem> found = (List<TopoCheckItem>)SystemHandler.Instance.gridCheckTopo.DataSource;
            // the gas line Q9-Q10 stops short of Q10 (both its ends are reported); the point entered twice overlaps itself
            Assert.Equal(new[] { "Q10", "Q9", "J4", "J4" }, found.Select(t => t.GDBH).ToArray());
            Assert.Equal(new[] { "点线不相连、线线不相连或图属不一致", "点线不相连、线线不相连或图属不一致", "数据不接边", "数据不接边" }, found.Select(t => t.ErrorType).ToArray());
            // After the check the main window switches its lower tabs to the topology page.
            Assert.Equal("拓扑检查", Field<DevExpress.XtraTab.XtraTabControl>(form, "xtraTabControl2").SelectedTabPage.Text);
        }

        [Fact]
        public void TopologyConsistencyCheck_ListsTheLineOffItsEndPoint()
        {
            // The map must be showing before the check's drawing tool can take the polygon's
            // clicks.
            user.ShowMap();
            user.Ribbon("拓扑一致性检查");
            // Four corners of a square from (40000, 30000) to (40400, 30400), drawn with the tool
            // the ribbon item chose.
            user.Polygon(40000, 30000, 40400, 30000, 40400, 30400, 40000, 30400);

            // the points of JCSZ.xml's list carry every line's end numbers; Q9-Q10 stops 0.5 m short of Q10
            TPYZXJCFrm frm = form.OwnedForms.OfType<TPYZXJCFrm>().Single();
            List<PipeLineClass> found = (List<PipeLineClass>)Field<GridControl>(frm, "gridControl1").DataSource;
            // Each result is written as layer, start-end point numbers and error type, so one
            // string holds the whole expected row.
            Assert.Equal(new[] { "燃气管线 Q9-Q10 拓扑不一致" }, found.Select(l => l.TCMC + " " + l.QDDH + "-" + l.ZDDH + " " + l.ErrorType));
        }

        [Fact]
        public void EdgeMatchCheck_ListsThePointEnteredTwice()
        {
            user.ShowMap();
            user.Ribbon("JBJCCommand");
            user.Polygon(40000, 30000, 40400, 30000, 40400, 30400, 40000, 30400);

            // JCSZ.xml's 接边检查 list holds the point layers beside the line layers; J4 lies on itself
            JBJCFrm frm = form.OwnedForms.OfType<JBJCFrm>().Single();
            List<PipePointClass> found = (List<PipePointClass>)Field<GridControl>(frm, "gridControl1").DataSource;
            Assert.Equal(new[] { "J4 不接边", "J4 不接边" }, found.Select(p => p.GDBH + " " + p.ErrorType));
        }

        [Fact]
        public void LabelSettings_ChooseTheFieldsThatLabelPipePointsWrites()
        {
            LabelSetFrm frm = Opened<LabelSetFrm>("标注设置");
            // RQ is chosen in the kind list before the field boxes are checked, so the checked
            // fields are stored for that kind.
            Field<ListBoxControl>(frm, "listBoxKind").SelectedItem = "RQ";
            CheckedListBoxControl fields = Field<CheckedListBoxControl>(frm, "checkedListField");
            fields.SetItemChecked(fields.Items.IndexOf("管点编号"), true);
            fields.SetItemChecked(fields.Items.IndexOf("附属物"), true);
            // The saved label settings are deleted in finally, so a later run starts without this
            // user's choice.
            try
            {
                using (new Dialogs(null))
                    Press(Field<SimpleButton>(frm, "simpleButtonSave"));
                // BZGD labels the points with the settings just saved.
                user.Ribbon("BZGD");

                IGeoFeatureLayer gas = (IGeoFeatureLayer)Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap("燃气管点", Global.MapControl.Map);
                IAnnotateLayerProperties label; IElementCollection placed, unplaced;
                // Item 0 of the layer's annotation properties is the label class the expression is
                // read from.
                gas.AnnotationProperties.QueryItem(0, out label, out placed, out unplaced);
                Assert.True(gas.DisplayAnnotation);
                // The two checked fields are joined with chr(13), which puts each on its own line
                // of the label.
                Assert.Equal("[管点编号]&chr(13)&[附属物]", ((ILabelEngineLayerProperties)label).Expression);
            }
            finally { ZenroZo.Utility.DbUtil.GetInstance.ExecuteSql("delete from pipe_pllaberset where sysuser='admin'"); }
        }

        [Fact]
        public void EditSettings_MakeTheChosenLayerTheEditableOne()
        {
            EditSetFrm frm = Opened<EditSetFrm>("可编辑设置");
            Field<ListBoxControl>(frm, "listBoxLayers").SelectedItem = "燃气管线";
            // Pressing the button makes the list's selected layer the editable one.
            Press(Field<SimpleButton>(frm, "simpleButton1"));

            // Global.CurrentFeatureLayer is where the chosen layer is kept after the press.
            Assert.Equal("燃气管线", Global.CurrentFeatureLayer.Name);
        }

        [Fact]
        public void TransparencySettings_SetTheLayersTransparency()
        {
            TransparentSetFrm frm = Opened<TransparentSetFrm>("透明设置");
            Field<ComboBoxEdit>(frm, "comboBoxLayer").SelectedItem = "工程范围";
            Field<TrackBar>(frm, "trackBarTransparency").Value = 60;
            // The trackbar value goes to the selected layer when the button is pressed.
            Press(Field<SimpleButton>(frm, "simpleButton1"));

            ILayerEffects effects = (ILayerEffects)Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap("工程范围", Global.MapControl.Map);
            // The layer's ILayerEffects.Transparency must equal the trackbar value of 60.
            Assert.Equal(60, effects.Transparency);
        }
    }
}
