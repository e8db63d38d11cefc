using System;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace Elredex.Pipe.PipeCheck.Tests
{
    /// <summary>
    /// Part 029's geometric-network jobs on the 管线分析 page, from the program's start with the
    /// login admin admin 1 and 打开默认地图, on the sample SDE data (its JS network: the main J1-J5 along y 30098, valves at
    /// J2 and J4, the branch J3-J6-J7 up x 40197), clicked on the ribbon, their windows through their own buttons.
    /// </summary>
    public class GeometricNetworkJobsTests : IDisposable
    {
        private readonly MainForm form;
        private readonly UserInput user;

        public GeometricNetworkJobsTests()
        {
            form = ProgramStart.Start("admin", "admin", "1");
            user = new UserInput(form);
            using (new Dialogs(null))
                user.Ribbon("打开默认地图");
            user.ShowMap();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                f.Close();
            ProgramStart.Close(form);
        }

        private static Control Find(Control c, string name)
        {
            return c.Controls.Find(name, true)[0];
        }

        private static void Press(Control c, string name)
        {
            ((Button)Find(c, name)).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The length of the result line that the analysis drew on the map.</summary>
        private double Result()
        {
            IGraphicsContainer g = (IGraphicsContainer)user.Map.ActiveView;
            g.Reset();
            for (IElement e = g.Next(); e != null; e = g.Next())
                if (((IElementProperties)e).Name == "Result")
                    return Math.Round(((IPolyline)e.Geometry).Length, 1);
            return 0;
        }

        private Form OpenNetwork()
        {
            user.Ribbon("几何网络分析");
            return Application.OpenForms.Cast<Form>().Last(f => f.Name == "frmNetWork");
        }

        [Fact]
        public void AShortestPathOnTheWaterNetworkFollowsThePipes()
        {
            Form net = OpenNetwork();
            Press(net, "simpleButton_Flag");
            user.Click(40050, 30098);
            user.Click(40197, 30250);
            Press(net, "simpleButton_FindPath");
            // The whole pipes from the flag on J1-J2 to the one on J6-J7: J1-J2, J2-J3, J3-J6, J6-J7.
            Assert.Equal(389, Result());
        }

        [Fact]
        public void TheConnectivityFromAFlagStopsAtABarrier()
        {
            Form net = OpenNetwork();
            Press(net, "simpleButton_Flag");
            user.Click(40050, 30098);
            Press(net, "simpleButton_Barrier");
            user.Click(40250, 30098);
            Press(net, "simpleButton_Connect");
            // All but J3-J4 (the barrier) and J4-J5 beyond it; the sample holds J1-J2 twice (rows 1 and 7).
            Assert.Equal(479, Result());
        }

        // 消防路网初始化 is tested with 消防栓分析's 查看路径 (NetworkAnalysisJobsTests): a second build of roadnet in one run fails.
    }
}
