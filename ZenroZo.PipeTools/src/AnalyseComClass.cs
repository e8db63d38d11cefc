/*
 * Static helpers for comparing pipe features and lines, plus a process-wide dictionary of
 * NetworkManager objects. One helper checks whether two features share a point number, one
 * interpolates a value along a line, one finds the nearest end-to-line pair between two polylines,
 * and one tests which side of a line a point is on. The methods keep no state and do not call one
 * another. The geometric ones rely on IPolyline.QueryPointAndDistance for projection and side, and
 * IsConnect gets its field names from Chi2EngConversion.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.FrameWork;


namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 分析常用静态方法帮助类
    /// </summary>
    public class AnalyseComClass
    {
        /// <summary>
        /// Static, so every caller in the process shares one dictionary keyed by string. It starts
        /// empty, and the setter replaces it wholesale, null included.
        /// </summary>
        public static Dictionary<string, NetworkManager> NetWorkManager
        {
            get { return  m_NetWorkManager; }
            set { m_NetWorkManager = value; }
        }

        //调查所有点点顺序方法：求出两个要素之间的距离，并误差范围内判断首尾相连情况
        public static bool IsConnect(IFeature pFeature1, IFeature pFeature2,string LayerFullName)
        {
            // Two features count as connected when any of the four pairings of their start and end
            // point numbers match as strings. Geometry is not consulted, so features with equal
            // numbers match even when far apart, and a feature compared with itself always
            // matches.
            string FromPointField, ToPointField;
            string FirstFromPoint, FirstToPoint;
            string NextFromPoint, NextToPoint;
            FirstFromPoint = "";
            FirstToPoint = "";
            NextFromPoint = "";
            NextToPoint = "";

            FromPointField =Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号",LayerFullName);
            ToPointField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", LayerFullName);

            // If a field is missing FindField returns -1 and get_Value fails, so both point-number
            // fields must exist on the layer.
            FirstFromPoint = pFeature1.get_Value(pFeature1.Fields.FindField(FromPointField)).ToString();
            FirstToPoint = pFeature1.get_Value(pFeature1.Fields.FindField(ToPointField)).ToString();
            NextFromPoint = pFeature2.get_Value(pFeature2.Fields.FindField(FromPointField)).ToString();
            NextToPoint = pFeature2.get_Value(pFeature2.Fields.FindField(ToPointField)).ToString();

            if (FirstFromPoint == NextFromPoint)
            {
                return true; ;
            }
            else if (FirstFromPoint == NextToPoint)
            {
                return true;
            }
            else if (FirstToPoint == NextFromPoint)
            {
                return true;
            }
            else if (FirstToPoint == NextToPoint)
            {
                return true;
            }
            else return false;
        }

        //针对管线碰撞功能新增方法
        //1.求两个要素之间的水平距离
        //  求两个管线之间的水平距离的方法是：如果单纯求两条线之间的距离，在实际情况下会有例外。
        //  应当将某一条线做离散变换之后在以点计算与另一条线之间的距离。
        //  此时计算得到的值有两个，一个是左偏水平距离，一个是右偏水平距离。
        //  其中的值可以指出是更靠近左偏，还是更靠近右偏(偏移，“左”、“右”是指电流方向的左右)
        /*************************************************************
         * 对于离散化的点，做如下定义
         * P1——离散点所在的线上的点一
         * P2——离散点所在的线上的点二
         * P3——做离散的目标点
         * PS1——P3所在线上的起始点
         * LL——左偏水平距离
         * LR——右偏水平距离
         *************************************************************/
        public static double LinearCompute(double n1, double n2, IPolyline pLine, IPoint pPoint)
        {
            // Interpolates a value at pPoint from the point's straight distances to the two line
            // ends. The branches only order the values so the formula below starts from the
            // smaller one; in both branches n1 is reached at the line's from point and n2 at its
            // to point.
            double pValue1, pValue2, LeftDistance, RightDistance;
            double pPS1X = pLine.FromPoint.X;
            double pPS1Y = pLine.FromPoint.Y;
            double pP2X = pLine.ToPoint.X;
            double pP2Y = pLine.ToPoint.Y;
            // The larger value is bound to the end point and the smaller to the start point,
            // whichever argument it came in.
            if (n1 >= n2)
            {
                pValue1 = n1;
                pValue2 = n2;
                LeftDistance = Global.Distance(pP2X, pP2Y, pPoint.X, pPoint.Y);
                RightDistance = Global.Distance(pPS1X, pPS1Y, pPoint.X, pPoint.Y);
            }
            else
            {
                pValue1 = n2;
                pValue2 = n1;
                LeftDistance = Global.Distance(pPS1X, pPS1Y, pPoint.X, pPoint.Y);
                RightDistance = Global.Distance(pP2X, pP2Y, pPoint.X, pPoint.Y);
            }
            // Example: a line from (0,0) to (10,0) with n1 = 10, n2 = 4 and the point at (2,0)
            // takes the first branch, giving left 8 and right 2, so 4 + 8 * 6 / 10 = 8.8, near n1
            // at the start. A point lying on both ends of a zero-length line gives 0/0, which is
            // NaN.
            return pValue2 + LeftDistance * (pValue1 - pValue2) / (LeftDistance + RightDistance);
        }

        //2.分析两个线性要素最小距离的起点与终点
        public static void AnalysePointWithPolyLine(IPolyline firstPolyline, IPolyline secondPolyline, out IPoint FromPoint, out IPoint ToPoint, out double distance)
        {
            // Projects each end point of each line onto the other line, with no extension past the
            // line ends, and keeps the shortest of the four distances. When one is found,
            // FromPoint is an end point of one input and ToPoint the nearest point on the other. A
            // crossing away from the line ends is not found this way.
            double offset = 0;
            bool bRight = true;
            double InterceptDis = 0;
            IPoint pPoint = new PointClass();           //每次计算得到的点要素
            distance = 9999999;                         //定义距离为相对离来较大的一个数
            FromPoint = new PointClass();
            ToPoint = new PointClass();
            // The true flag makes the returned distance absolute along the line, and no extension
            // means projection stops at the line ends.
            secondPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, firstPolyline.FromPoint, true, pPoint, ref offset, ref InterceptDis, ref bRight);
            // The comparison is strict, so on equal distances the end point checked first keeps
            // the result. If every distance is 9999999 or more, the outputs stay as the empty new
            // points.
            if (InterceptDis < distance)    //若获得的水平最小距离更小，则对返回的点赋值
            {
                distance = InterceptDis;
                FromPoint = firstPolyline.FromPoint;
                ToPoint = pPoint;
            }
            // A fresh point per query, so the point already kept as ToPoint is not overwritten by
            // the next projection.
            pPoint = new PointClass();
            secondPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, firstPolyline.ToPoint, true, pPoint, ref offset, ref InterceptDis, ref bRight);
            if (InterceptDis < distance)    //若获得的水平最小距离更小，则对返回的点赋值
            {
                distance = InterceptDis;
                FromPoint = firstPolyline.ToPoint;
                ToPoint = pPoint;
            }
            pPoint = new PointClass();
            firstPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, secondPolyline.FromPoint, true, pPoint, ref offset, ref InterceptDis, ref bRight);
            if (InterceptDis < distance)// 若获得的水平最小距离更小，则对返回的点赋值
            {
                distance = InterceptDis;
                FromPoint = secondPolyline.FromPoint;
                ToPoint = pPoint;
            }
            pPoint = new PointClass();
            firstPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, secondPolyline.ToPoint, true, pPoint, ref offset, ref InterceptDis, ref bRight);
            if (InterceptDis < distance)    //若获得的水平最小距离更小，则对返回的点赋值
            {
                distance = InterceptDis;
                FromPoint = secondPolyline.ToPoint;
                ToPoint = pPoint;
            }
        }

        //获取两条内部点序一致的线的左右关系
        public static bool IsRightSide(IPolyline pRoadLine, IPoint pPoint)
        {
            // The result is the library's side flag relative to the line's digitised direction;
            // the projected point and the distances are discarded.
            IPoint CrossPoint = new PointClass();
            double offset = 0, InterceptDis = 0;
            bool Right = false;
            pRoadLine.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, pPoint, true, CrossPoint, ref offset, ref InterceptDis, ref Right);
            return Right;
        }
        #region Private Members
        private static Dictionary<string, NetworkManager> m_NetWorkManager = new Dictionary<string, NetworkManager>();
        #endregion 
    }
}
