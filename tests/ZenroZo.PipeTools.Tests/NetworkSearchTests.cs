using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ZenroZo.PipeTools.Tests
{
    /// <summary>
    /// The rules of the own pipe network's searches (AStarPathAnalyse, ValveAnalyse) on a small network of point IDs:
    ///   A(0,0) - B(10,0) - C(20,0) - D(30,0) - E(40,0)
    ///   A - F(0,30) - E           (the long way round)
    ///   C - G(20,10)              (a branch)
    /// B and D are valves (type "FM").
    /// </summary>
    public class NetworkSearchTests
    {
        private readonly DCIC_Pipe_NetWork net = new DCIC_Pipe_NetWork();

        public NetworkSearchTests()
        {
            Point("A", 0, 0, ""); Point("B", 10, 0, "FM"); Point("C", 20, 0, ""); Point("D", 30, 0, "FM");
            Point("E", 40, 0, ""); Point("F", 0, 30, ""); Point("G", 20, 10, "");
            Pipe("A", "B"); Pipe("B", "C"); Pipe("C", "D"); Pipe("D", "E"); Pipe("A", "F"); Pipe("F", "E"); Pipe("C", "G");
        }

        private void Point(string id, double x, double y, string type)
        {
            net.m_PointsTbl[id] = new DCIC_PointData { PointID = id, X = x, Y = y, Type = type };
        }

        private void Pipe(string s, string e)
        {
            DCIC_LineData line = new DCIC_LineData { StartID = s, EndID = e, GJ = "200", MSFS = "管顶" };
            net.GetPointByID(s).LinkPoints[e] = line;
            net.GetPointByID(e).LinkPoints[s] = line;
        }

        private static List<string> Path(PathAnalysePointData end)
        {
            List<string> ids = new List<string>();
            for (PathAnalysePointData p = end; p != null; p = p.ParentPt)
                ids.Insert(0, p.PointID);
            return ids;
        }

        [Fact]
        public void TheShortestPathFollowsThePipesAndGoesRoundAnOffPoint()
        {
            AStarPathAnalyse analyse = new AStarPathAnalyse(net, new UserAnalyse2());
            Assert.Equal(new[] { "A", "B", "C", "D", "E" }, Path((PathAnalysePointData)analyse.ShortestPathAnalyse("A", "E", false)));

            // A point the user closes can't be passed: the path takes the long way round.
            analyse.PutPtToOFF("C", true);
            Assert.Equal(new[] { "A", "F", "E" }, Path((PathAnalysePointData)analyse.ShortestPathAnalyse("A", "E", false)));

            // With the long way closed too there is no path.
            analyse.PutPtToOFF("F", false);
            Assert.Null(analyse.ShortestPathAnalyse("A", "E", false));
        }

        [Fact]
        public void ABurstPipeIsShutOffByTheNearestValvesAndABrokenValveByTheNextOnes()
        {
            ValveAnalyse analyse = new ValveAnalyse(net, new UserAnalyse2());
            DCIC_Pt_Filter valves = new DCIC_Pt_Filter();
            valves.Add("FM");
            analyse.ValveFilter = valves;
            analyse.m_Type = 1;

            DCIC_PointDataS found = analyse.ValveAnalyseByLine("C", "G");
            Assert.Equal(new[] { "B", "D" }, Enumerable.Range(0, found.Count()).Select(i => found.GetByIndex(i).PointID).OrderBy(s => s));

            // 二次分析: valve D does not close, so the water comes round through E and F as far as valve B.
            analyse.PutPtToInvalidation("D", false);
            found = analyse.ValveAnalyseByLine("C", "G");
            Assert.Equal(new[] { "B" }, Enumerable.Range(0, found.Count()).Select(i => found.GetByIndex(i).PointID).Distinct());
        }

        [Fact]
        public void ABurstAtACrossingOfFourPipesIsShutOffByTheValvesOnAllFour()
        {
            // C becomes a crossing of four pipes at one depth: G a valve, and a valve H south of C.
            Point("G", 20, 10, "FM"); Pipe("C", "G");
            Point("H", 20, -10, "FM"); Pipe("C", "H");
            ValveAnalyse analyse = new ValveAnalyse(net, new UserAnalyse2());
            DCIC_Pt_Filter valves = new DCIC_Pt_Filter();
            valves.Add("FM");
            analyse.ValveFilter = valves;
            analyse.m_Type = 1;

            DCIC_PointDataS found = analyse.ValveAnalyseByPoint("C");
            Assert.Equal(new[] { "B", "D", "G", "H" }, Enumerable.Range(0, found.Count()).Select(i => found.GetByIndex(i).PointID).OrderBy(s => s));
        }
    }
}
