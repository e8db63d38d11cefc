/*
 * Builds the outline of a single curved arrow from one to three map points plus an optional cursor
 * point, and returns it as a polygon or a polyline. DrawSingleArrow converts the points to screen
 * pixels and derives three control points: start, middle and tip. It then works out the head and
 * the side widths in pixels with ArrowCommonClass helpers. The private ptToCol helpers convert the
 * results back to map coordinates, where two Bézier sides, the head and the tail are joined into
 * one segment collection. The display transformation is stored in a field at the start of each
 * call and the helpers read it, so they only work inside a DrawSingleArrow call.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
namespace MarkerLib.Classes
{
    /// <summary>
    /// Every field below is scratch storage that each DrawSingleArrow call overwrites; only the
    /// returned geometry outlives a call.
    /// </summary>
    public class SingleArrowClass
    {
        /// <summary>
        /// Tail corners, set at distance 0 along the path and offset length/7.5 to the left and
        /// right of it.
        /// </summary>
        Point leftPoint;
        Point rightPoint;
        /// <summary>
        /// The left and right points at one third and two thirds of the path length, offset
        /// length/25; they become the inner Bézier control points of the sides.
        /// </summary>
        Point leftthirdPoint;
        Point lefttwopartPoint;
        Point rightthirdPoint;
        Point righttwopartPoint;
        /// <summary>
        /// point first receives the unused on-path output of CalPathPerpenPoints, then is reset to
        /// the tail's inner vertex; pv receives the five head vertices, and pv[0] and pv[4] are
        /// where the left and right sides meet the head.
        /// </summary>
        Point point; Point[] pv;
        /// <summary>
        /// Three screen control points in order start, middle, tip; the whole body follows the path
        /// through them.
        /// </summary>
        private Point[] m_CtrlPts;
        /// <summary>
        /// Overwritten twice per call: first with points along the head segment, then with points
        /// along the whole path.
        /// </summary>
        private Point[] pts = null;//转化为屏幕坐标点数组
        private Point[] ArrPts = null;//两个控制点
        /// <summary>
        /// Set at the start of DrawSingleArrow and read by ptToCol, ptToCol1 and ptToCol2 to turn
        /// pixels back into map points.
        /// </summary>
        private IDisplayTransformation pDisplayTransformation = null;


        public SingleArrowClass()
        {
            leftPoint = new Point();
            rightPoint = new Point();
            leftthirdPoint = new Point();
            lefttwopartPoint = new Point();
            rightthirdPoint = new Point();
            righttwopartPoint = new Point();
            point = new Point(); pv = new Point[5];
            // Two-point path reused for the head segment, from start or middle to tip.
            ArrPts = new Point[2];
        }
        /// <summary>
        /// tempPoint is the extra point (the cursor) that ends the arrow while fewer than three
        /// points are fixed; pGeoType picks polygon or polyline output; the method returns null
        /// when the head segment collapses or when any step throws.
        /// </summary>
        public IGeometry DrawSingleArrow(IPointCollection pPointCollection, IActiveView pActiveView, IPoint tempPoint, esriGeometryType pGeoType)
        {
            IGeometry pGeometry = null;
            IPolyline pPolyline = null;
            IPolygon pPolygon = null;
            try
            {
                // Must come first, because every FromMapPoint call below and the ptToCol helpers
                // use this transformation.
                pDisplayTransformation = pActiveView.ScreenDisplay.DisplayTransformation;
                // The array entries start as (0,0), so with zero or more than three input points
                // none is set, middle equals tip, and the check below returns null.
                m_CtrlPts = new Point[3];
                //将点集合转化为屏幕坐标的点的数组
                if (pPointCollection.PointCount == 1)
                {//如果只有一个点，取这个点和tempPoint的中点作为第二个点
                    int x = 0, y = 0;
                    IPoint tempPt = pPointCollection.get_Point(0);
                    // The middle control point is the midpoint of the stored point and the cursor,
                    // e.g. (0,0) and (100,40) give (50,20), so the path is a straight line.
                    double tempDoubleX = (pPointCollection.get_Point(0).X + tempPoint.X) / 2;
                    double tempDoubleY = (pPointCollection.get_Point(0).Y + tempPoint.Y) / 2;
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPt, ref x, ref y);
                    m_CtrlPts[0] = new Point(x, y);
                    tempPt = new PointClass() as IPoint;
                    tempPt.PutCoords(tempDoubleX, tempDoubleY);
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPt, ref x, ref y);
                    m_CtrlPts[1] = new Point(x, y);
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPoint, ref x, ref y);
                    m_CtrlPts[2] = new Point(x, y);
                }
                else if (pPointCollection.PointCount == 2)
                {//如果有两个点
                    int x = 0, y = 0;
                    // With no cursor the midpoint of the two stored points becomes the middle;
                    // with a cursor the stored points are start and middle and the cursor is the
                    // tip.
                    if (tempPoint == null)
                    {
                        IPoint tempPt = pPointCollection.get_Point(0);
                        double tempDoubleX = (pPointCollection.get_Point(0).X + pPointCollection.get_Point(1).X) / 2;
                        double tempDoubleY = (pPointCollection.get_Point(0).Y + pPointCollection.get_Point(1).Y) / 2;
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPt, ref x, ref y);
                        m_CtrlPts[0] = new Point(x, y);
                        tempPt = new PointClass() as IPoint;
                        tempPt.PutCoords(tempDoubleX, tempDoubleY);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPt, ref x, ref y);
                        m_CtrlPts[1] = new Point(x, y);
                        tempPt = pPointCollection.get_Point(1);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPt, ref x, ref y);
                        m_CtrlPts[2] = new Point(x, y);
                    }
                    else
                    {
                        IPoint temPt = pPointCollection.get_Point(0);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref temPt, ref x, ref y);
                        m_CtrlPts[0] = new Point(x, y);
                        temPt = pPointCollection.get_Point(1);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref temPt, ref x, ref y);
                        m_CtrlPts[1] = new Point(x, y);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPoint, ref x, ref y);
                        m_CtrlPts[2] = new Point(x, y);
                    }
                }
                else if (pPointCollection.PointCount == 3)
                {//如果有三个点
                    for (int i = 0; i < pPointCollection.PointCount; i++)
                    {
                        int x = 0, y = 0;
                        IPoint temPt = pPointCollection.get_Point(i);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref temPt, ref x, ref y);
                        m_CtrlPts[i] = new Point(x, y);
                    }
                }
                double length = 0; //比较绘制箭头的长度之和
                //绘制箭头
                if (m_CtrlPts[1].X == m_CtrlPts[2].X && m_CtrlPts[1].Y == m_CtrlPts[2].Y)
                {
                    return null;
                }
                // With one point the head is sized from the start-to-tip span at length/5;
                // otherwise from the middle-to-tip span at length/3.5, e.g. a 140 px span gives 28
                // px versus 40 px.
                if (pPointCollection.PointCount == 1)
                {
                    ArrPts[0] = m_CtrlPts[0];
                    ArrPts[1] = m_CtrlPts[2];
                    length = ArrowCommonClass.PathLen(ArrPts);
                    ArrowCommonClass.CalInterPoints(ArrPts, 2, ref pts);
                    //绘制箭头,按路径末端比倒数第二个箭头距离小的点来计算，使箭头影响结尾部分和第三个点相结合
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 7.0 / 8)], m_CtrlPts[2], length / 5, Math.PI / 5.0, Math.PI / 2, Math.PI / 10, ref pv);
                }
                else if (pPointCollection.PointCount > 1)
                {
                    ArrPts[0] = m_CtrlPts[1];
                    ArrPts[1] = m_CtrlPts[2];
                    length = ArrowCommonClass.PathLen(ArrPts);
                    ArrowCommonClass.CalInterPoints(ArrPts, 2, ref pts);
                    //绘制箭头
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 7.0 / 8)], m_CtrlPts[2], length / (3.5), Math.PI / 5.0, Math.PI / 2, Math.PI / 10, ref pv);
                }
                //求出路径
                length = ArrowCommonClass.PathLen(m_CtrlPts);
                //求出路径上的插值点
                ArrowCommonClass.CalInterPoints(m_CtrlPts, 3, ref pts);
                // Example: a 300 px path gives tail offsets of 40 px each side and offsets of 12
                // px at 100 px and 200 px, so the body narrows toward the head; true and false
                // choose the side.
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, 0, length / 7.5, ref point, ref leftPoint, true);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, 0, length / 7.5, ref point, ref rightPoint, false);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, length / 3.0, length / 25, ref point, ref leftthirdPoint, true);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, length * 2.0 / 3.0, length / 25, ref point, ref lefttwopartPoint, true);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, length / 3.0, length / 25, ref point, ref rightthirdPoint, false);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, length * 2.0 / 3.0, length / 25, ref point, ref righttwopartPoint, false);
                Point[] leftPoints = new Point[4];
                Point[] rightPoints = new Point[4];
                Point[] pathPoints = new Point[3];
                leftPoints[0] = leftPoint;
                leftPoints[1] = leftthirdPoint;
                leftPoints[2] = lefttwopartPoint;
                leftPoints[3] = pv[0];
                // The right side is listed head to tail so the outline runs without a jump: left
                // side from tail to head, head, right side back to the tail, then the tail closes
                // at the left start.
                rightPoints[0] = pv[4];
                rightPoints[1] = righttwopartPoint;
                rightPoints[2] = rightthirdPoint;
                rightPoints[3] = rightPoint;
                // Integer division, e.g. 45 entries give index 3, a point on the path just inside
                // the start, so the tail runs from the right corner in toward the path and out to
                // the left corner.
                point = pts[pts.Length / 15];
                pathPoints[0] = rightPoint;
                pathPoints[1] = point;
                pathPoints[2] = leftPoint;
                ///转化为转换为point集合
                ISegmentCollection pSegmentCollection = null;
                // For any other geometry type the collection stays null, the first AddSegment
                // throws, and the catch leads to a null return.
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pSegmentCollection = new PolygonClass();
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    pSegmentCollection = new PolylineClass();
                }
                // Pixels go back to map points; as a cubic Bézier the curve passes through
                // leftPoint and pv[0], and the third points only pull it.
                IPointCollection pPC = ptToCol(leftPoints);
                IPoint[] pPs = new IPoint[4];
                pPs[0] = pPC.get_Point(0);
                pPs[1] = pPC.get_Point(1);
                pPs[2] = pPC.get_Point(2);
                pPs[3] = pPC.get_Point(3);
                IBezierCurveGEN pBezierCurveGen = new BezierCurveClass();
                pBezierCurveGen.PutCoords(ref pPs);
                object missingType = Type.Missing;
                pSegmentCollection.AddSegment(pBezierCurveGen as ISegment, ref missingType, ref missingType);
                // A polygon gets the head as a polygon ring of all pv points; a polyline gets one
                // line per consecutive pair, four lines for five points.
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pPC = new PolygonClass();
                    pPC = ptToCol2(pv);
                    IPolygon pP = pPC as IPolygon;

                    ///添加面的部分
                    pSegmentCollection.AddSegmentCollection(pP as ISegmentCollection);
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    pPC = new PolylineClass();
                    pPC = ptToCol1(pv);
                    pPolyline = pPC as IPolyline;
                    for (int i = 0; i < pPC.PointCount - 1; i++)
                    {
                        ILine pLine = new LineClass();
                        pLine.FromPoint = pPC.get_Point(i);
                        pLine.ToPoint = pPC.get_Point(i + 1);
                        pSegmentCollection.AddSegment(pLine as ISegment, ref missingType, ref missingType);
                    }
                }
                // The pPs array is reused; PutCoords reads it only after all four entries are
                // replaced with the right side points.
                pPC = ptToCol(rightPoints);
                pBezierCurveGen = new BezierCurveClass();
                pPs[0] = pPC.get_Point(0);
                pPs[1] = pPC.get_Point(1);
                pPs[2] = pPC.get_Point(2);
                pPs[3] = pPC.get_Point(3);

                pBezierCurveGen.PutCoords(ref pPs);
                pSegmentCollection.AddSegment(pBezierCurveGen as ISegment, ref missingType, ref missingType);
                // Adding the three tail points closes the outline, and the segment collection
                // itself is then returned as the polygon or polyline.
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pPC = new PolygonClass();
                    pPC = ptToCol2(pathPoints);
                    IPolygon pP = pPC as IPolygon;
                    pSegmentCollection.AddSegmentCollection(pP as ISegmentCollection);
                    pPolygon = pSegmentCollection as IPolygon; pGeometry = pPolygon;
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    pPC = new PolylineClass();
                    pPC = ptToCol1(pathPoints);
                    pPolyline = pPC as IPolyline;
                    pSegmentCollection.AddSegmentCollection(pPolyline as ISegmentCollection);
                    pPolyline = pSegmentCollection as IPolyline;
                    pGeometry = pPolyline;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown with its stack trace and message; pGeometry is only set at
                // the very end, so a failure returns null.
                System.Windows.Forms.MessageBox.Show(ex.StackTrace + ex.Message);
            }
            return pGeometry;

        }
        //将屏幕坐标点转化为point集合
        private IPointCollection ptToCol(Point[] pPts)
        {
            IPointCollection pPC = new MultipointClass();
            object missingType = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPC.AddPoint(pPt, ref missingType, ref missingType);
            }
            return pPC;
        }
        //将屏幕坐标点转化为point集合,polyline型
        private IPointCollection ptToCol1(Point[] pPts)
        {
            IPointCollection pPC = new PolylineClass();
            object missType = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPC.AddPoint(pPt, ref missType, ref missType);
            }
            return pPC;
        }
        //将屏幕坐标点转化为point集合,polygon型
        private IPointCollection ptToCol2(Point[] pPts)
        {
            IPointCollection pPc = new PolygonClass();
            object missType = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPc.AddPoint(pPt, ref missType, ref missType);
            }
            return pPc;
        }
    }
}
