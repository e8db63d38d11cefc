/*
 * Runs A* over the pipe network. Each round scans the open list for the lowest cost plus
 * straight-line distance to the end, closes that point, and opens its neighbours or re-parents
 * them when they are reached more cheaply. Veto points from PutPtToOFF are handed to the network
 * as its point filter, and nothing here removes that filter after a search.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// A* 最短路径分析：在管网模型上由起点沿管线找到终点的最短路径。
    /// 代价是经过的管线段长度之和（两端点的平面距离），估价是到终点的直线距离；
    /// 否决点（PutPtToOFF）不能通过。
    /// </summary>
    public class AStarPathAnalyse : ShortestPathAnalyse
    {
        private DCIC_Pipe_NetWork m_NetWork;                ///<使用的管网模型
        private UserAnalyse2 m_UserAnalyse;                 ///<用户管网分析参数
        private MyPtFilter m_OffFilter = new MyPtFilter();  ///<用户否决点

        public AStarPathAnalyse(DCIC_Pipe_NetWork network, UserAnalyse2 useranlyse)
        {
            this.m_NetWork = network;
            this.m_UserAnalyse = useranlyse;
        }

        /// <summary>
        /// 把点设为否决点（搜索不能通过）；ClearList 为 true 时先清空原来的否决点。
        /// 否决点交给管网模型的点过滤器，取相邻点时不再取出。
        /// </summary>
        public void PutPtToOFF(string ptID, bool ClearList)
        {
            // Replacing the object drops the earlier vetoes; the network is then pointed at the
            // new filter.
            if (ClearList)
                m_OffFilter = new MyPtFilter();
            m_OffFilter.Add(ptID);
            m_NetWork.PtFilter = m_OffFilter;
        }

        /// <summary>
        /// 由起点到终点的最短路径：返回终点，经 ParentPt 连回起点；不连通时返回 null。
        /// YLJB（压力级别）：管网不分压力级别搜索。
        /// </summary>
        public object ShortestPathAnalyse(string StartPointID, string EndPointID, bool YLJB)
        {
            DCIC_PointData startPt = m_NetWork.GetPointByID(StartPointID);
            DCIC_PointData endPt = m_NetWork.GetPointByID(EndPointID);
            // Unknown start or end IDs return null, as an unreachable end does.
            if (startPt == null || endPt == null)
                return null;
            // Set again for every search so this analyser's vetoes apply even if PtFilter was
            // changed after PutPtToOFF.
            m_NetWork.PtFilter = m_OffFilter;

            Hashtable statu = new Hashtable();                 // 点号 -> PtStatue
            Hashtable nodes = new Hashtable();                 // 点号 -> PathAnalysePointData
            Dictionary<string, double> cost = new Dictionary<string, double>();   // 起点到此点的代价
            List<string> openList = new List<string>();

            PathAnalysePointData start = NewNode(startPt, null);
            nodes[startPt.PointID] = start;
            cost[startPt.PointID] = 0;
            openList.Add(startPt.PointID);
            statu[startPt.PointID] = PtStatue.InOpenList;

            while (openList.Count > 0)
            {
                // 取估价最小的点
                int best = 0;
                double bestF = double.MaxValue;
                for (int i = 0; i < openList.Count; i++)
                {
                    PathAnalysePointData n = (PathAnalysePointData)nodes[openList[i]];
                    // Example: a point at (0,0) with cost 0 and the end at (3,4) gives f = 0 + 5 =
                    // 5; a point at (3,0) with cost 3 gives f = 3 + 4 = 7, so the first is taken.
                    double f = cost[openList[i]] + Distance(n.X, n.Y, endPt.X, endPt.Y);
                    // Strict comparison keeps the earliest open entry when two estimates tie.
                    if (f < bestF)
                    {
                        bestF = f;
                        best = i;
                    }
                }
                string currID = openList[best];
                openList.RemoveAt(best);
                // Closed points are skipped as neighbours below, so each point is expanded at most
                // once.
                statu[currID] = PtStatue.InCloseList;
                PathAnalysePointData curr = (PathAnalysePointData)nodes[currID];
                // The end is returned when it is taken off the open list, not when first seen, so
                // a cheaper route found in between can still re-parent it.
                if (currID == endPt.PointID)
                    return curr;

                List<DCIC_PointData> pts = new List<DCIC_PointData>();
                m_NetWork.GetOterPointFromPointID1(currID, ref pts, false, "");
                foreach (DCIC_PointData next in pts)
                {
                    // A null status means the point has not been seen yet.
                    object s = statu[next.PointID];
                    if (s != null && (PtStatue)s == PtStatue.InCloseList)
                        continue;
                    // Only planar distance counts; Z is ignored in both cost and estimate.
                    double g = cost[currID] + Distance(curr.X, curr.Y, next.X, next.Y);
                    if (s == null)
                    {
                        nodes[next.PointID] = NewNode(next, curr);
                        cost[next.PointID] = g;
                        openList.Add(next.PointID);
                        statu[next.PointID] = PtStatue.InOpenList;
                    }
                    else if (g < cost[next.PointID])
                    {
                        // 经当前点到达更近：改挂到当前点下
                        ((PathAnalysePointData)nodes[next.PointID]).ParentPt = curr;
                        cost[next.PointID] = g;
                    }
                }
            }
            // The open list ran empty, so every reachable point was closed without reaching the
            // end.
            return null;
        }

        /// <summary>
        /// Copies the point into a path node; following ParentPt from the returned end leads back
        /// to the start, whose parent is null.
        /// </summary>
        private static PathAnalysePointData NewNode(DCIC_PointData pt, PathAnalysePointData parent)
        {
            PathAnalysePointData n = new PathAnalysePointData();
            n.PointID = pt.PointID;
            n.Type = pt.Type;
            n.X = pt.X;
            n.Y = pt.Y;
            n.Z = pt.Z;
            n.ParentPt = parent;
            return n;
        }

        private static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }
    }
}
