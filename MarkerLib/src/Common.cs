/*
 * Static geometry helpers used by the marker symbols. They build ArcObjects points, polylines and
 * polygons from point collections, convert polar offsets to coordinates, measure distances and
 * scale screen sizes to map units. GetExactPolyline and GetExactPolygon both call
 * GetExactPolygonVertexes, which spaces a given number of vertices evenly on a circle. They then
 * pass the result to GetPolylineClosed or GetPolygon, so an edge count that is too small shows up
 * as a null return from those builders. No method keeps state, and every result is a new object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MarkerLib
{
    #region 运算类
    /// <summary>
    /// 通用运算类，主要是数学运算
    /// </summary>
    public static class Common
    {


        /// <summary>
        /// 输出点坐标到控制台
        /// </summary>
        /// <param name="path"></param>
        public static void ShowPathPoints(GraphicsPath path)
        {
            // The loop prints overlapping pairs (point i, point i+1) for i from 0 up to half the
            // point count, so a path with 6 points prints pairs 0-1, 1-2 and 2-3.
            PointF[] pts = path.PathPoints;
            for (int i = 0; i < pts.Length / 2; i++)
            {
                PointF pt = pts[i];
                PointF pt2 = pts[i + 1];

				Console.WriteLine(pt.X+ "\t" +pt.Y+ "\t\t" +pt2.X+ "\t"  +pt2.Y);
            }

        }
		/// <summary>
		/// 将屏幕距离变换为图面距离
		/// </summary>
		/// <param name="displayTransform"></param>
		/// <param name="dPointSize">屏幕距离</param>
		/// <returns></returns>
        public static double GetMapLength(ITransformation displayTransform, double dPointSize)
        {
            double result;
            // The cast needs the transformation to be a display transformation. FromPoints then
            // turns a size in points into the matching distance in map units at the current
            // display scale.
            IDisplayTransformation pDisplayTransformation = (IDisplayTransformation)displayTransform;
            result = pDisplayTransformation.FromPoints(dPointSize);
            return result;
        }
        /// <summary>
        /// 实例化一个点对象
        /// </summary>
        /// <param name="dX">点X坐标</param>
        /// <param name="dY">点Y坐标</param>
        /// <returns></returns>
        public static IPoint CreatePoint(double dX, double dY)
        {
            IPoint pNewPoint = new PointClass();
            pNewPoint.PutCoords(dX, dY);
            return pNewPoint;

        }
        /// <summary>
        /// 实例化一个点对象
        /// </summary>
        /// <param name="coor">坐标</param>
        /// <returns></returns>
        public static IPoint CreatePoint(double[] coor)
        {
            // Only the first two entries are read, as X and Y. An array with fewer than two
            // entries throws IndexOutOfRangeException; the two-entry arrays from GetVertex fit
            // exactly.
            IPoint pNewPoint = new PointClass();
            pNewPoint.PutCoords(coor[0], coor[1]);
            return pNewPoint;
        }

        /// <summary>
        /// 计算两点间距离
        /// </summary>
        /// <param name="p1">第一个点</param>
        /// <param name="p2">第二个点</param>
        /// <returns>距离浮点数</returns>
        public static double GetDistance(IPoint p1, IPoint p2)
        {
            // Plain Euclidean distance in the points' own units, ignoring Z; for example, (0,0) to
            // (3,4) gives 5.
            return Math.Sqrt((p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.X - p1.X) * (p2.X - p1.X));
        }



        /// <summary>
        /// 计算极坐标转换为直角坐标
        /// </summary>
        /// <param name="x1">点X坐标</param>
        /// <param name="y1">点Y坐标</param>
        /// <param name="length">长度</param>
        /// <param name="angle">角度 弧度值</param>
        /// <param name="clockWise">是否是顺时针 </param>
        /// <returns>直角坐标数组</returns>
        public static double[] GetVertex(double x1, double y1, double length, double angle, bool clockWise)
        {
            // A clockwise angle is mirrored to 2π minus the angle, so it is measured clockwise
            // from the positive X axis. Length 10 from (0,0) at π/2 clockwise becomes 3π/2 and
            // gives about (0, -10), against (0, 10) counterclockwise.
            if (clockWise)
                angle = 2 * Math.PI - angle;

            double x2 = x1 + length * Math.Cos(angle);
            double y2 = y1 + length * Math.Sin(angle);
            double[] vertex = new double[2];
            vertex[0] = x2;
            vertex[1] = y2;
            return vertex;
        }

        /// <summary>
        /// 计算极坐标转换为直角坐标
        /// </summary>
        /// <param name="point">点</param>
        /// <param name="length">长度</param>
        /// <param name="angle">角度 弧度值</param>
        /// <param name="clockWise">是否是顺时针 </param>
        /// <returns>直角坐标数组</returns>
        public static double[] GetVertex(IPoint point, double length, double angle, bool clockWise)
        {
            // Same conversion as the overload above, taking the origin from the point's X and Y.
            if (clockWise)
                angle = 2 * Math.PI - angle;

            double x2 = point.X + length * Math.Cos(angle);
            double y2 = point.Y + length * Math.Sin(angle);
            double[] vertex = new double[2];
            vertex[0] = x2;
            vertex[1] = y2;
            return vertex;
        }

        /// <summary>
        /// 由点集合获取折线，如果movepoint为空，则不增加
        /// </summary>
        /// <param name="pPC"></param>
        /// <param name="lastPoint"></param>
        /// <returns></returns>
        public static IPolyline GetPolyline(IPointCollection pPC, IPoint lastPoint)
        {
            PolylineClass polyline = new PolylineClass();
            object o = Type.Missing;
            for (int i = 0; i < pPC.PointCount; i++)
            {
                IPoint p = pPC.get_Point(i);
                polyline.AddPoint(p, ref o, ref o);
            }

            // A null lastPoint adds nothing, so the result then has exactly the collection's
            // points.
            if (lastPoint != null)
            {
                polyline.AddPoint(lastPoint, ref o, ref o);
            }

            //大于2个点才构造折线
            if (polyline.PointCount < 2)
            {
                // A single point, or none, cannot make a line, so callers get null instead of a
                // degenerate polyline and must check for it.
                return null;
            }

            return polyline;
        }

        /// <summary>
        /// 由点集合封闭折线，如果movepoint为空，则不增加
        /// </summary>
        /// <param name="points"></param>
        /// <param name="movePoint"></param>
        /// <returns></returns>
        public static IPolyline GetPolylineClosed(IPointCollection points, IPoint movePoint)
        {
            PolylineClass polyline = new PolylineClass();
            object o = Type.Missing;
            for (int i = 0; i < points.PointCount; i++)
            {
                IPoint p = points.get_Point(i);
                polyline.AddPoint(p, ref o, ref o);
            }

            if (movePoint != null)
            {
                polyline.AddPoint(movePoint, ref o, ref o);
            }

            //大于2个点才构造折线
            if (polyline.PointCount < 2)
            {
                return null;
            }

            // The first point is appended again only after the count check, which closes the ring:
            // points A, B plus movePoint C give A, B, C, A. With no points, get_Point(0) is never
            // reached because the method has already returned null.
            polyline.AddPoint(points.get_Point(0), ref o, ref o);
            return polyline;

        }

        /// <summary>
        /// 由折线创建一个封闭的多边形
        /// </summary>
        /// <param name="points"></param>
        /// <param name="movePoint"></param>
        /// <returns></returns>
        public static IPolygon GetPolygon(IPointCollection points, IPoint movePoint)
        {
            PolygonClass polygone = new PolygonClass();
            object o = Type.Missing;
            for (int i = 0; i < points.PointCount; i++)
            {
                IPoint p = points.get_Point(i);
                polygone.AddPoint(p, ref o, ref o);
            }

            if (movePoint != null)
            {
                polygone.AddPoint(movePoint, ref o, ref o);
            }

            // A polygon needs at least three vertices, so fewer than three return null before
            // Close() adds the closing segment back to the first vertex.
            if (polygone.PointCount < 3)
            {
                return null;
            }
            polygone.Close();
            return polygone;
        }

        /// <summary>
        /// 获取不规则圆多边形任意顶点集合，囊括一个圆
        /// </summary> 
        /// <param name="fPoint">center</param>
        /// <param name="tPoint">outline</param>
        /// <param name="count">正多边形的边数</param>
        /// <returns>顶点数组</returns>
        public static IPointCollection GetExactPolygonVertexes(IPoint fPoint, IPoint tPoint, int count)
        {
            IPointCollection pPointCollection = new MultipointClass();
            // GetAngle's result is treated as degrees, negated and converted to radians to give
            // the start of the sweep. The radius is the distance from fPoint to tPoint.
            double angle = -ScreenCalculate.GetAngle(fPoint.X, fPoint.Y, tPoint.X, tPoint.Y) * Math.PI / 180;
            double length = Common.GetDistance(fPoint, tPoint);
            object o = Type.Missing;
            for (int k = 0; k < count; k++)
            {
                // The step is added before each vertex is computed, so the vertices sit at start +
                // 2π/count up to start + 2π. With count 4 they are a quarter turn apart, and the
                // last one lies in the start direction. The collection holds count points and is
                // not closed; a count of 0 or less gives an empty collection.
                angle = angle + 2 * Math.PI / count;
                double[] vertex = Common.GetVertex(fPoint, length, angle, false);
                IPoint pVexPoint = Common.CreatePoint(vertex);
                pPointCollection.AddPoint(pVexPoint, ref o, ref o);
            }
            return pPointCollection;
        }



        /// <summary>
        /// 获取不规则圆边线
        /// </summary>
        /// <param name="fPoint">origin</param>
        /// <param name="tPoint">to</param>
        /// <param name="edgeCount">边数</param>
        /// <returns>多边形</returns>
        public static IPolyline GetExactPolyline(IPoint fPoint, IPoint tPoint, int edgeCount)
        {
            // Edge counts below 2 give fewer than two vertices, so GetPolylineClosed returns null;
            // count 3 gives a closed polyline of four points.
            IPointCollection pPointCollection = GetExactPolygonVertexes(fPoint, tPoint, edgeCount);
            IPolyline pPolyline = Common.GetPolylineClosed(pPointCollection, null);
            return pPolyline;
        }

        /// <summary>
        /// 获取不规则圆边线
        /// </summary>
        /// <param name="fPoint">origin</param>
        /// <param name="tPoint">to</param>
        /// <param name="edgeCount">边数</param>
        /// <returns>多边形</returns>
        public static IPolygon GetExactPolygon(IPoint fPoint, IPoint tPoint, int edgeCount)
        {
            // Edge counts below 3 make GetPolygon return null; otherwise the polygon has edgeCount
            // sides around fPoint.
            IPointCollection pPointCollection = GetExactPolygonVertexes(fPoint, tPoint, edgeCount);
            IPolygon pPolygon = Common.GetPolygon(pPointCollection, null);
            return pPolygon;
        }

     }

    #endregion
}
