using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace Elredex.Pipe.PipeCheck.Tests
{
    /// <summary>
    /// Part 029's network jobs on the 管线分析 page, from the program's start with the login
    /// admin admin 1, on the sample SDE data: the commands are the ones the framework loaded from the ribbon XML and are
    /// clicked on the ribbon; their forms are driven through their own buttons.
    /// </summary>
    public class NetworkAnalysisJobsTests : IDisposable
    {
        private readonly MainForm form;

        public NetworkAnalysisJobsTests()
        {
            form = ProgramStart.Start("admin", "admin", "1");
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            ProgramStart.Close(form);
        }

        /// <summary>Clicks the ribbon item of a command (the framework names an item after its command's Name).</summary>
        private void ClickRibbon(string commandClass)
        {
            RibbonControl ribbon = (RibbonControl)typeof(MainForm).GetField("ribbon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ribbon.Items.First(i => i.Tag != null && i.Tag.GetType().Name == commandClass).PerformClick();
            Application.DoEvents();
        }

        private static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }

        private static Form Shown(string name)
        {
            return Application.OpenForms.Cast<Form>().Last(f => f.Name == name);
        }

        /// <summary>网络初始化 with the water lines checked, then 管网分析: its window.</summary>
        private Form OpenWaterNetworkAnalysis()
        {
            using (new Dialogs(null, f =>
            {
                CheckedListBox layers = Find<CheckedListBox>(f, "checkedListBoxControl1");
                layers.SetItemChecked(layers.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "给水管线"), true);
                Find<Button>(f, "simpleButton_OK").PerformClick();
            }))
                ClickRibbon("InitNetCommand");
            ClickRibbon("PathAnalyseTool");
            return Shown("frmPathAnalyse");
        }

        [Fact]
        public void AShortestPathOnTheWaterNetworkFollowsThePipes()
        {
            Form analyse = OpenWaterNetworkAnalysis();
            // The start and end as a pick on the map fills them: the picked points' 物探点号.
            Find<TextBox>(analyse, "txtStartPoint").Text = "J1";
            Find<TextBox>(analyse, "txtEndPoint").Text = "J7";
            Find<Button>(analyse, "simpleButton_Analysis").PerformClick();
            Application.DoEvents();

            // Along the main from J1 to the tee J3, then up the branch to J7.
            Assert.Equal(new[] { "J7", "J6", "J3", "J2", "J1" },
                Find<ListView>(analyse, "lstviewPassPoint").Items.Cast<ListViewItem>().Select(i => i.Text));
        }

        [Fact]
        public void ABurstOnAWaterPipeListsTheValvesToClose()
        {
            Form analyse = OpenWaterNetworkAnalysis();
            // The 爆管分析 page (it reads admin's valve codes, Pipe_NetSet), and the burst pipe J3-J4 as its pick fills it.
            DevExpress.XtraTab.XtraTabControl pages = Find<DevExpress.XtraTab.XtraTabControl>(analyse, "xtraTabControl1");
            pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "爆管分析");
            Find<TextBox>(analyse, "txtEventID").Text = "J3/J4";
            Find<Button>(analyse, "simpleButton_AnalyseEvent").PerformClick();
            Application.DoEvents();

            // The valves at J2 and J4 shut the pipe off (the branch beyond J3 has none).
            Assert.Equal(new[] { "J2 阀门", "J4 阀门" }, Find<ListView>(analyse, "lstvValveList").Items.Cast<ListViewItem>()
                .Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(t => t));
        }

        [Fact]
        public void ASecondValvePassAfterAConnectivityRunLeavesOpenOnlyTheValvesUnticked()
        {
            Form analyse = OpenWaterNetworkAnalysis();
            DevExpress.XtraTab.XtraTabControl pages = Find<DevExpress.XtraTab.XtraTabControl>(analyse, "xtraTabControl1");
            Func<string, DevExpress.XtraTab.XtraTabPage> page = text => pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == text);
            pages.SelectedTabPage = page("爆管分析");
            Find<TextBox>(analyse, "txtEventID").Text = "J3/J4";
            Find<Button>(analyse, "simpleButton_AnalyseEvent").PerformClick();
            Application.DoEvents();
            // A connectivity run from J1 between the burst's passes.
            pages.SelectedTabPage = page("连通性分析");
            Find<TextBox>(analyse, "textEdit_ConnectPoint").Text = "J1";
            Find<Button>(analyse, "simpleButton_AnalyseConnect").PerformClick();
            Application.DoEvents();

            // The valve at J2 left open (unticked), the second pass.
            pages.SelectedTabPage = page("爆管分析");
            ListView valves = Find<ListView>(analyse, "lstvValveList");
            valves.Items.Cast<ListViewItem>().Single(i => i.Text == "J2").Checked = false;
            using (Dialogs messages = new Dialogs(null))
            {
                Find<Button>(analyse, "simpleButton_SecontAnalyseValve").PerformClick();
                Application.DoEvents();
                Assert.Empty(messages.Messages);
            }
            // Past J2 the trace reaches the main's west end J1, which has none: J4 alone is to close.
            Assert.Equal(new[] { "J4 阀门" }, valves.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(t => t));
        }

        [Fact]
        public void TheHydrantAndTheFireStationNearestAFirePointAreListed()
        {
            using (new Dialogs(null))
                ClickRibbon("OpenDefaultMap");
            ClickRibbon("XFSCommand");
            Form xfs = Shown("frmXFS");
            // The fire point typed in and taken with Enter.
            Find<TextBox>(xfs, "textBox_X").Text = "40232.732";
            TextBox y = Find<TextBox>(xfs, "textBox_Y");
            y.Text = "30175.317";
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(y, new object[] { new KeyEventArgs(Keys.Enter) });

            Find<Button>(xfs, "btnPointQuery").PerformClick();
            ListViewItem hydrant = Assert.Single(Find<ListView>(xfs, "lstviewPassPoint").Items.Cast<ListViewItem>());
            Assert.Equal(new[] { "J6", "43.43" }, new[] { hydrant.Text, hydrant.SubItems[1].Text });

            Find<Button>(xfs, "button_QueryXFZ").PerformClick();
            ListViewItem station = Assert.Single(Find<ListView>(xfs, "listView1").Items.Cast<ListViewItem>());
            Assert.Equal(new[] { "城东消防站", "139.03" }, new[] { station.Text, station.SubItems[1].Text });
        }

        [Fact]
        public void TheRouteFromTheNearestFireStationToTheFirePointIsDrawn()
        {
            // 消防路网初始化 first (once per run: building roadnet again in the same run fails).
            using (new Dialogs(null))
                ClickRibbon("OpenDefaultMap");
            using (Dialogs messages = new Dialogs(null))
            {
                ClickRibbon("XFZRoadTool");
                Assert.Equal(new[] { "消防道路网初始化成功。" }, messages.Messages);
            }
            ClickRibbon("XFSCommand");
            Form xfs = Shown("frmXFS");
            Find<TextBox>(xfs, "textBox_X").Text = "40232.732";
            TextBox y = Find<TextBox>(xfs, "textBox_Y");
            y.Text = "30175.317";
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(y, new object[] { new KeyEventArgs(Keys.Enter) });
            Find<Button>(xfs, "button_QueryXFZ").PerformClick();
            Find<ListView>(xfs, "listView1").Items[0].Selected = true;

            using (Dialogs messages = new Dialogs(null))
            {
                Find<Button>(xfs, "button_Path").PerformClick();
                Assert.Empty(messages.Messages);
            }
            // The route drawn on the map joins the station 城东消防站 to the fire along 解放路 and 人民路 (split where they cross).
            IGraphicsContainer graphics = (IGraphicsContainer)((AxMapControl)typeof(MainForm).GetField("axMapControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Map;
            graphics.Reset();
            IElement route = graphics.Next();
            while (route != null && ((IElementProperties)route).Name != "FixedSpaceXFSPath")
                route = graphics.Next();
            IRelationalOperator onRoute = (IRelationalOperator)route.Geometry;
            Assert.False(onRoute.Disjoint(new PointClass { X = 40350, Y = 30250 }));
            Assert.False(onRoute.Disjoint(new PointClass { X = 40232.732, Y = 30175.317 }));
        }
    }
}
