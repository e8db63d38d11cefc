using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using ComStructEnumLib;
using ESRI.ArcGIS.Geodatabase;
using Elredex.Pipe.PipeCheck;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// 029's pipe analyses on the shipped sample SDE data, from the program's own start (README: admin admin 1): the
    /// default map opened, the tool picked on the ribbon and clicked on the map as a user does.
    /// </summary>
    public class SdeSampleJobsTests : StartedProgram
    {
        [Fact]
        public void HorizontalClearance_OfTheWaterMainAndTheGasAndRainMainsSideBySide()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("水平净距分析");
            // The tool takes the first pipe within 4 pixels of a click: the water main J1-J2 (y 30098) is clicked on,
            // the gas main Q1-Q2 (y 30102, 4 m north) on its far side, out of the water main's reach.
            double reach = user.Map.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            frmSPJJ shown = null;
            using (new Dialogs(null, f => { shown = f as frmSPJJ; f.Close(); }))
            {
                user.Click(40050, 30098);
                user.Click(40050, 30102 + Math.Max(0, reach - 2));
            }

            Assert.NotNull(shown);
            Assert.Equal("给水", shown.Pipe1Name);
            Assert.Equal("燃气", shown.Pipe2Name);
            // 4 m between centre lines less half of DN300 and of DN160; the least clearance for medium-pressure gas
            // beside a water main over DN200 (Pipe_SPJJ).
            Assert.Equal("3.77 米", shown.SPJJ);
            Assert.Equal("1.0 米", shown.SPGJGF);
            Assert.Equal("符合规范", shown.Result);

            // The water main and the rain main Y1-Y2 (y 30092, 6 m south): less half of DN300 and of DN400, against the least
            // clearance for drainage beside a water main over DN200.
            shown = null;
            using (new Dialogs(null, f => { shown = f as frmSPJJ; f.Close(); }))
            {
                user.Click(40050, 30098);
                user.Click(40050, 30092 - Math.Max(0, reach - 2));
            }
            Assert.NotNull(shown);
            Assert.Equal("雨水", shown.Pipe2Name);
            Assert.Equal("5.65 米", shown.SPJJ);
            Assert.Equal("1.5 米", shown.SPGJGF);
            Assert.Equal("符合规范", shown.Result);
        }

        [Fact]
        public void HorizontalClearance_OfAGasMainWhoseDiameterIsWrittenDN160_SaysItCouldNotReadIt()
        {
            var kept = ProgramStart.KeepDatabases();
            try
            {
                user.Ribbon("打开默认地图");
                user.ShowMap();
                // The gas main Q1-Q2's 管径 as a surveyor may write it.
                IFeatureClass gas = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass("SDE.TRLINE_QDGX");
                IFeature q1q2 = gas.GetFeature(1);
                q1q2.set_Value(gas.FindField("管径"), "DN160");
                q1q2.Store();
                user.Ribbon("水平净距分析");
                double reach = user.Map.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
                using (Dialogs dialogs = new Dialogs(null, f => f.Close()))
                {
                    user.Click(40050, 30098);
                    user.Click(40050, 30102 + Math.Max(0, reach - 2));
                    Assert.Equal(new[] { "mscorlib : Input string was not in a correct format." }, dialogs.Messages);
                }
            }
            finally
            {
                ProgramStart.PutBack(kept);
            }
        }

        [Fact]
        public void ProfileView_CadWritesTheProfileToADrawing()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            // 纵断面分析 on the water main J2-J3; the profile's window, its CAD button.
            user.Ribbon("纵断面分析");
            user.Click(40150, 30098);
            frmDM view = Application.OpenForms.OfType<frmDM>().Last();
            List<string> messages;
            using (Dialogs dialogs = new Dialogs(null))
            {
                ((IButtonControl)view.Controls.Find("simpleButton_CAD", true).Single()).PerformClick();
                Application.DoEvents();
                messages = dialogs.Messages;
            }
            Form autocad = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("AutoCAD"));
            AcadDocuments documents = (AcadDocuments)autocad.GetType().GetField("m_documents", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(autocad);
            AcadModelSpace space = documents.Item(documents.Count - 1).ModelSpace;
            List<AcadEntity> drawn = Enumerable.Range(0, space.Count).Select(i => space.Item(i)).ToList();
            Assert.Empty(messages);
            // The profile drawn on layer 断面 of a copy of the template (todwg/melvatia/templet.dwg) left open in AutoCAD:
            // J2-J3's title, its diameter and length.
            Assert.True(System.IO.File.Exists(documents.Item(documents.Count - 1).FullName));
            Assert.All(drawn, e => Assert.Equal("断面", e.Layer));
            List<string> texts = drawn.OfType<AcadText>().Select(t => t.TextString).ToList();
            Assert.Contains("【给水—给水】管线纵断面图", texts);
            Assert.Contains("300", texts);
            Assert.Contains("97.00", texts);
            Assert.Contains(drawn, e => e is AcadLWPolyline);
            autocad.Close();
            view.Close();
        }

        [Fact]
        public void CoverDepth_OfTheGasBranchUnderTheCarriageway()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("覆土深度分析");
            using (Dialogs dialogs = new Dialogs(null))
            {
                // The gas branch Q6-Q3 (X 40203) runs north across 解放路's centre line to Q3.
                user.Click(40203, 30050);
                Assert.Empty(dialogs.Messages);
            }

            // 0.8 m of cover where a gas pipe under the carriageway needs 0.9 m (Pipe_FTSD).
            frmFTSD shown = Application.OpenForms.OfType<frmFTSD>().Single();
            Func<string, string> text = name => shown.Controls.Find(name, true).Single().Text;
            Assert.Equal("0.80 米", text("TextBox_Deep"));
            Assert.Equal("0.9 米", text("TextBox_GB"));
            Assert.Equal("不符合规范", text("TextBox_Result"));
            shown.Close();
        }

        // 消防栓分析 on the default map, as a user opens it; its form.
        private Form OpenHydrantAnalysis()
        {
            user.Ribbon("打开默认地图");
            user.ShowMap();
            user.Ribbon("消防栓分析");
            return Application.OpenForms.Cast<Form>().Last(f => f.Name == "frmXFS");
        }

        [Fact]
        public void HydrantAnalysis_AskingForMoreThanTheSampleHolds_ListsThoseThereAre()
        {
            Form xfs = OpenHydrantAnalysis();
            Func<string, Control> find = name => xfs.Controls.Find(name, true).Single();
            // The fire picked on the map; two hydrants and three fire stations asked for, where the sample holds one
            // hydrant (J6) and two stations.
            ((IButtonControl)find("button_SelectFire")).PerformClick();
            user.Click(40232.732, 30175.317);
            ((NumericUpDown)find("numericUpDown1")).Value = 2;
            ((NumericUpDown)find("numericUpDown_XFZ")).Value = 3;
            // A query that has not ended after 30 s is stopped by aborting the test thread, and fails the test.
            Func<string, bool> endsInTime = name =>
            {
                Thread test = Thread.CurrentThread;
                bool ended = false;
                using (new System.Threading.Timer(_ => { if (!ended) test.Abort(); }, null, 30000, Timeout.Infinite))
                {
                    try { ((IButtonControl)find(name)).PerformClick(); ended = true; }
                    catch (ThreadAbortException) { Thread.ResetAbort(); }
                }
                return ended;
            };
            Assert.True(endsInTime("btnPointQuery"));
            Assert.Equal(new[] { "J6" }, ((ListView)find("lstviewPassPoint")).Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.True(endsInTime("button_QueryXFZ"));
            Assert.Equal(new[] { "城东消防站", "解放路消防站" }, ((ListView)find("listView1")).Items.Cast<ListViewItem>().Select(i => i.Text));
            xfs.Close();
        }

        [Fact]
        public void HydrantAnalysis_PointQueryBeforeAFireIsPicked_AsksForTheFire()
        {
            Form xfs = OpenHydrantAnalysis();
            // 点查询 pressed before a fire is picked on the map or typed in.
            using (Dialogs dialogs = new Dialogs(null))
            {
                ((IButtonControl)xfs.Controls.Find("btnPointQuery", true).Single()).PerformClick();
                Assert.Equal(new[] { "请先选择着火点位置！" }, dialogs.Messages);
            }
            xfs.Close();
        }

        [Fact]
        public void HydrantAnalysis_PolygonQueriesBeforeAFireIsPicked_AskForTheFire()
        {
            Form xfs = OpenHydrantAnalysis();
            Func<string, Control> find = name => xfs.Controls.Find(name, true).Single();
            using (Dialogs dialogs = new Dialogs(null))
            {
                // 多边形查询 around the hydrant J6 (40197, 30200) before a fire is picked.
                ((IButtonControl)find("btnPolygonQuery")).PerformClick();
                user.Polygon(40180, 30180, 40220, 30180, 40220, 30220, 40180, 30220);
                // The fire's coordinates typed in without Enter, then 选择消防站 around 解放路消防站 (40050, 30020).
                find("textBox_X").Text = "40232.732";
                find("textBox_Y").Text = "30175.317";
                ((IButtonControl)find("button_SelectXHZ")).PerformClick();
                user.Polygon(40030, 30000, 40070, 30000, 40070, 30040, 40030, 30040);
                Assert.Equal(new[] { "请先选择着火点位置！", "请先选择着火点位置！" }, dialogs.Messages);
            }
            Assert.Empty(((ListView)find("lstviewPassPoint")).Items);
            Assert.Empty(((ListView)find("listView1")).Items);
            xfs.Close();
        }

        [Fact]
        public void HydrantAnalysis_FireCoordinatesThatAreNotNumbers_AskForTheFire()
        {
            Form xfs = OpenHydrantAnalysis();
            Func<string, Control> find = name => xfs.Controls.Find(name, true).Single();
            find("textBox_X").Text = "40232.7x";
            find("textBox_Y").Text = "30175.317";
            // Enter in either box applies nothing; 查询 of the stations asks for the fire.
            foreach (string box in new[] { "textBox_X", "textBox_Y" })
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find(box), new object[] { new KeyEventArgs(Keys.Enter) });
            using (Dialogs dialogs = new Dialogs(null))
            {
                ((IButtonControl)find("button_QueryXFZ")).PerformClick();
                Assert.Equal(new[] { "请先选择着火点位置！" }, dialogs.Messages);
            }
            Assert.Empty(((ListView)find("listView1")).Items);
            xfs.Close();
        }

        [Fact]
        public void NetworkSettings_ApplyKeepsEachValveKindOnce()
        {
            int chosen = -1;
            using (new Dialogs(null, f =>
            {
                if (chosen >= 0) return;
                // The water points' layer, its valve kinds as saved (阀门 5103), 应用.
                ListBox layers = (ListBox)f.GetType().GetField("listBoxControl_Layer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                layers.SelectedItem = layers.Items.Cast<comboItem>().Single(i => i.tagStr == "SSPOINT_QDGX");
                chosen = ((ListBox)f.GetType().GetField("listBoxControl_FM", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Items.Count;
                f.GetType().GetMethod("simpleButton_App_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
                f.Close();
            }))
                user.Ribbon("网络分析设置");

            Assert.Equal(1, chosen);
            DataTable saved = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable("select valve, valvetype from pipe_netset where sysuser='admin' and layerfullname='SSPOINT_QDGX'");
            Assert.Equal(new[] { "5103 阀门" }, saved.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).ToArray());
        }
    }
}
