/*
 * A plain data node with public fields and no behaviour. Following ParentPt from the end node
 * visits the path in reverse order.
 */
namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 最短路径上的一个点：由终点经 ParentPt 一直连回起点
    /// </summary>
    public class PathAnalysePointData
    {
        public string PointID;
        public string Type;
        public double X;
        public double Y;
        public double Z;
        public PathAnalysePointData ParentPt;
    }
}
