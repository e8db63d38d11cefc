/*
 * Static geometry helpers used by symbol property classes. They give direction angles in degrees
 * between two points and assemble polylines from a point collection plus a moving mouse point.
 * They also build GDI+ shapes in screen pixels through an IDisplayTransformation: an arrowhead
 * polygon at the end of a curve and a half-circle arc. Map-to-screen conversions go through
 * FromMapPoint, so all screen results are whole pixels.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using ESRI.ArcGIS.esriSystem;

namespace MarkerLib
{
    /// <summary>
    /// 地图计算——主要计算一些地图坐标  
    /// </summary>
    public static class MapCalculate
    {

        /// <summary>
        /// 得到2点连线的方向角
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns></returns>
        public static double GetAngle(IPoint point1, IPoint point2)
        {
            double angle = GetAngle(point1.X, point1.Y, point2.X, point2.Y);
            return angle;
        }

        /// <summary>
        /// 得到2点连线的方向角
        /// </summary>
        public static double GetAngle(double x1, double y1, double x2, double y2)
        {
            // Exactly vertical lines skip Atan2. They get -90° when the second point is higher or
            // equal (270 after the wrap below) and 90° when it is lower, the reverse of Atan2 in a
            // y-up map. GetAngle2 and ForbidFlyLinePropety swap 90 and 270 back. Identical points
            // give 270.
            double radians = x2 == x1 ? (y2 >= y1 ? -Math.PI / 2 : Math.PI / 2) : Math.Atan2(y2 - y1, x2 - x1);
            // Wraps negatives into [0, 360): from (0,0) to (1,-1), Atan2 gives -45°, which is
            // returned as 315.
            if (radians < 0) radians = 2 * Math.PI + radians;
            double degrees = radians * 180 / Math.PI;
            return degrees;
        }

        public static PointF GetCenterPoint(PointF[] points)
        {
            return new PointF();
        }

        /// <summary>
        /// 用点集和第一个点形成线
        /// </summary>
        /// <param name="pPC"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static IPolyline PCToLine(IPointCollection pPC, IPoint pt)
        {
            // Control points are copied in order and the optional mouse point is appended last;
            // Type.Missing for the before/after arguments appends at the end.
            IPointCollection pPLPC = new PolylineClass();
            object fix = Type.Missing;
            for (int i = 0; i < pPC.PointCount; i++)
            {
                IPoint tempPt = pPC.get_Point(i);
                pPLPC.AddPoint(tempPt, ref fix, ref fix);
            }
            if (pt != null)
            {
                pPLPC.AddPoint(pt, ref fix, ref fix);
            }
            IPolyline pPl = pPLPC as IPolyline;
            return pPl;
        }

        /// <summary>
        /// 用点集和第一个点形成线
        /// </summary>
        /// <param name="pPC"></param>
        /// <param name="pAV"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static IPolyline PCToLine(IPointCollection pPC, IActiveView pAV, IPoint pt)
        {
            IPointCollection pPLPC = new PolylineClass();
            object fix = Type.Missing;
            for (int i = 0; i < pPC.PointCount; i++)
            {
                IPoint tempPt = pPC.get_Point(i);
                pPLPC.AddPoint(tempPt, ref fix, ref fix);
            }
            // Both branches end by repeating the first point, which closes the outline back to its
            // start, so the collection must hold at least one point.
            if (pt != null)
            {
                pPLPC.AddPoint(pt, ref fix, ref fix);
                IPoint PT1 = pPC.get_Point(0);
                pPLPC.AddPoint(PT1, ref fix, ref fix);
            }
            else
            {
                IPoint PT1 = pPC.get_Point(0);
                pPLPC.AddPoint(PT1, ref fix, ref fix);
            }

            IPolyline pPl = pPLPC as IPolyline;
            return pPl;
        }


        /// <summary>
        /// 通过curve的终点来画箭头
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="screenTrans"></param>
        /// <param name="arrowH">箭头高</param>
        /// <param name="ArrowRatio">箭头占整个线的比例</param>
        /// <returns></returns>
        public static GraphPart DrawArrow(ICurve curve, IDisplayTransformation screenTrans, double arrowH, double ArrowRatio)
        {
            //得到线要素的角度，然后旋转输出
            int iX1, iY1, iX2, iY2;

            IPoint p1;
            p1 = new PointClass();
            // The arrow tip is the curve's end point in screen pixels.
            IPoint endPoint = curve.ToPoint;

            screenTrans.FromMapPoint(endPoint, out iX1, out iY1);

            // With asRatio true, ArrowRatio is a fraction of the curve length: 0.9 takes the point
            // 90% along, which is where the arrow's base sits.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, ArrowRatio, true, p1);
            screenTrans.FromMapPoint(p1, out iX2, out iY2);
            // The two results differ only in the last flag and become the outer corners p2 and p3
            // of the arrowhead polygon.
            double[] dotPoint = ScreenCalculate.GetVertex(iX1, iY1, iX2, iY2, iX2, iY2, arrowH, true);
            double[] eotPoint = ScreenCalculate.GetVertex(iX1, iY1, iX2, iY2, iX2, iY2, arrowH, false);

            PointF p2 = new PointF((float)dotPoint[0], (float)dotPoint[1]);
            PointF p3 = new PointF((float)eotPoint[0], (float)eotPoint[1]);

            // A point slightly further along (0.9 becomes 0.90945) gives the inner notch between
            // the two outer corners.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, ArrowRatio * 1.0105, true, p1);
            screenTrans.FromMapPoint(p1, out iX2, out iY2);
            PointF pCenter = new PointF((float)iX2, (float)iY2);
            PointF pEnd = new PointF((float)iX1, (float)iY1);

            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.StartFigure();
            // Points go corner, notch, corner, tip, and the part is filled, giving an arrowhead
            // with a notch at its base.
            graphicsPath.AddPolygon(new PointF[] { p2, pCenter, p3, pEnd });
            graphicsPath.CloseFigure();
            GraphPart graph = new GraphPart();
            graph.GPath = graphicsPath;
            graph.GType = enumGraphType.Fill;
            return graph;
        }

        public static PointF QueryPointByGap(ICurve pCurve, double gap, IDisplayTransformation sTrans)
        {
            IPoint P = new PointClass();

            // gap is a fraction of the curve length, not a distance: 0.5 returns the midpoint, in
            // screen pixels.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, P);
            int x, y;
            sTrans.FromMapPoint(P, out x, out y);
            PointF result = new PointF((float)x, (float)y);
            return result;
        }

        /// <summary>
        /// 计算两屏幕点之间的角度
        /// </summary>
        /// <param name="screenTrans"></param>
        /// <param name="fromP"></param>
        /// <param name="toP"></param>
        /// <returns></returns>
        public static double GetAngle2(IDisplayTransformation screenTrans, PointF fromP, PointF toP)
        {
            // Screen coordinates are truncated to int and mapped back to map space, so the angle
            // uses the map's y-up direction.
            IPoint point1 = screenTrans.ToMapPoint((int)fromP.X, (int)fromP.Y);
            IPoint point2 = screenTrans.ToMapPoint((int)toP.X, (int)toP.Y);
            double angle = GetAngle(point1, point2);

            // Undoes GetAngle's vertical special case: straight up becomes 90 and straight down
            // 270, matching Atan2 for those two directions.
            if (angle == 270)
            {
                angle = 90;
            }
            else if (angle == 90)
            {
                angle = 270;
            }

            return angle;
        }

        /// <summary>
        /// Map转化为屏幕
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="screenTrans"></param>
        /// <returns></returns>
        public static System.Drawing.Point TransforPoint(IPoint pt, IDisplayTransformation screenTrans)
        {
            int iX1, iY1;
            screenTrans.FromMapPoint(pt, out iX1, out iY1);
            System.Drawing.Point p1 = new System.Drawing.Point(iX1, iY1);
            return p1;
        }

        public static GraphicsPath GetArcGraphicsPath(IDisplayTransformation screenTrans, PointF Pt1, PointF Pt2)
        {
            // Subtracting from 360 turns the map's counterclockwise angle into the clockwise angle
            // GDI+ uses. The value is passed to AddArc as its start angle with a fixed 180° sweep.
            double sweepAngle = 360 - GetAngle2(screenTrans, Pt2, Pt1);

            double r = Math.Sqrt((Pt1.X - Pt2.X) * (Pt1.X - Pt2.X) + (Pt1.Y - Pt2.Y) * (Pt1.Y - Pt2.Y));
            // yPoint is the left edge and xPoint the top edge of an r-by-r square centred on the
            // midpoint. The circle drawn therefore has diameter r and passes through both points:
            // Pt1 (0,0) and Pt2 (10,0) give a box at (0,-5) of size 10.
            float yPoint = (Pt2.X + Pt1.X) / 2 - (float)r / 2; ;
            float xPoint = (Pt2.Y + Pt1.Y) / 2 - (float)r / 2;

            GraphicsPath m_Path = new GraphicsPath();
            m_Path.StartFigure();
            m_Path.AddArc(yPoint, xPoint, (float)r, (float)r, (float)sweepAngle, 180);

            return m_Path;
        }
    }
}
