/*
 * Builds a swallow-tailed arrow shape in map coordinates from the clicked points and the cursor
 * position. DrawSingleArrow converts the points to screen pixels and derives a three-point axis
 * (tail midpoint, bend, tip). It then gets five head points and points offset to both sides of the
 * axis from ArrowCommonClass, and joins two Bezier edges, the head and a tail notch into one
 * polygon or polyline. The pPtToCol helpers convert pixel points back to map points with the
 * transformation DrawSingleArrow stores first, so they depend on that call order. All working
 * points are instance fields that each call overwrites.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.Classes
{
    /// <summary>
    /// 双箭头类
    /// </summary>
    public class SwallowTailedArrowClass
    {
        // 屏幕点集(用于双尾)
        private System.Drawing.Point[] m_CtrlPts;
        /// <summary>
        /// Filled through CalInterPoints by ref. It first holds samples along the last axis
        /// segment, used to place the head base, and is then overwritten with samples along the
        /// whole axis, used to place the tail notch.
        /// </summary>
        private System.Drawing.Point[] pts = null;								//点集，构成箭头
        /// <summary>
        /// Two-element buffer holding the endpoints of the segment the head size is measured on;
        /// its length matches the two points CalInterPoints is asked for.
        /// </summary>
        private System.Drawing.Point[] ArrPts = null;							//三角箭头
        /// <summary>
        /// Set at the start of every DrawSingleArrow call; the pPtToCol helpers read it, so they
        /// cannot run before that assignment.
        /// </summary>
        private IDisplayTransformation pDisplayTransformation = null;			// 坐标转换
        /// <summary>
        /// leftPoint comes from the second clicked point and rightPoint from the first; both are in
        /// screen pixels and form the two tail corners.
        /// </summary>
        private System.Drawing.Point leftPoint, rightPoint;						// 左右基点
        /// <summary>
        /// Points offset sideways from the axis at one third and two thirds of its length; they
        /// become the inner Bezier controls of one edge.
        /// </summary>
        private System.Drawing.Point leftthirdPoint, lefttwopartPoint;		// 左侧二分三分点
        /// <summary>
        /// Same distances along the axis as the left pair but on the other side, built with the
        /// side flag set to false.
        /// </summary>
        private System.Drawing.Point rightthirdPoint, righttwopartPoint;		// 右侧二分三分点
        /// <summary>
        /// Receives the on-axis point from each CalPathPerpenPoints call and is later replaced by
        /// an early axis sample that becomes the notch apex.
        /// </summary>
        private System.Drawing.Point point;											// 转折点
        /// <summary>
        /// Five head points. pv[0] and pv[4] are the ends that meet the edge curves, and pv[2] is
        /// the point tested against the tail line to choose the pairing.
        /// </summary>
        private System.Drawing.Point[] pv;		// 三角箭头

        /// <summary>
        /// Pre-sizes pv to 5 and ArrPts to 2 because later code indexes exactly those slots; pts is
        /// left null for CalInterPoints to allocate.
        /// </summary>
        public SwallowTailedArrowClass()
        {
            leftPoint = new System.Drawing.Point();
            rightPoint = new System.Drawing.Point();
            leftthirdPoint = new System.Drawing.Point();
            lefttwopartPoint = new System.Drawing.Point();
            rightthirdPoint = new System.Drawing.Point();
            righttwopartPoint = new System.Drawing.Point();
            point = new System.Drawing.Point();
            pv = new System.Drawing.Point[5];
            ArrPts = new System.Drawing.Point[2];

        }

        /// <summary>
        /// 绘制双尾箭头
        /// </summary>
        /// <param name="pPointCollection">控制点</param>
        /// <param name="pActiveView">活动视图</param>
        /// <param name="tempPoint">鼠标当前位置点</param>
        /// <param name="pGeoType">生成的几何类型</param>
        public IGeometry DrawSingleArrow(IPointCollection pPointCollection, IActiveView pActiveView, IPoint tempPoint, esriGeometryType pGeoType)
        {
            // Stays null if the geometry type is neither polygon nor polyline's later casts fail,
            // or if an exception is caught before assembly ends.
            IGeometry pGeometry = null;
            IPolyline pPolyline = null;
            IPolygon pPolygon = null;

            try
            {
                // The view's current transformation is kept for the pPtToCol helpers, which
                // convert screen points back to map coordinates.
                pDisplayTransformation = pActiveView.ScreenDisplay.DisplayTransformation;


                // 求控制点
                m_CtrlPts = new System.Drawing.Point[3];
                IPoint pPoint;

                // Reused as out-values for every FromMapPoint call, so each pair is copied into a
                // field or array right after the call.
                int x = 0;
                int y = 0;
                // With one point only a rubber-band segment is returned, and none of the arrow
                // geometry is built.
                if (pPointCollection.PointCount == 1)
                {
                    pPoint = pPointCollection.get_Point(0);
                    pPolyline = new PolylineClass();
                    pPolyline.FromPoint = pPoint;
                    pPolyline.ToPoint = tempPoint;
                    return pPolyline as IGeometry;
                }

                double mx, my;

                // Axis by point count: with 2 points the cursor is the tip; with 3 points and no
                // cursor the third click is the tip and the bend is the screen midpoint; with 3
                // points and a cursor the third click is the bend and the cursor is the tip; with
                // 4 points the cursor is ignored. With 0 or more than 4 points m_CtrlPts stays all
                // zeros, so the coincidence check returns null.
                if (pPointCollection.PointCount == 2)
                {
                    // 1. 两个控制点(绘制前后尾端都是细直线)
                    pPoint = pPointCollection.get_Point(0);

                    // Axis start is the midpoint of the two tail corners, e.g. (0,0) and (10,0)
                    // give (5,0).
                    mx = ((pPointCollection.get_Point(0) as IPoint).X + (pPointCollection.get_Point(1) as IPoint).X) / 2;
                    my = ((pPointCollection.get_Point(0) as IPoint).Y + (pPointCollection.get_Point(1) as IPoint).Y) / 2;

                    pPoint = new PointClass();

                    pPoint.PutCoords(mx, my);
                    // The tail midpoint is computed in map units and only then converted, so
                    // m_CtrlPts[0] is a rounded pixel position.
                    ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                    m_CtrlPts[0].X = x;
                    m_CtrlPts[0].Y = y; ;

                    // With two points the bend is placed halfway between the tail midpoint and the
                    // cursor, so the axis is straight.
                    mx = (mx + tempPoint.X) / 2;
                    my = (my + tempPoint.Y) / 2;
                    pPoint.PutCoords(mx, my);
                    ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                    m_CtrlPts[1].X = x;
                    m_CtrlPts[1].Y = y;

                    // With two points the cursor becomes the tip, so a null tempPoint here ends in
                    // the catch block.
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPoint, ref x, ref y);
                    m_CtrlPts[2].X = x;
                    m_CtrlPts[2].Y = y;
                }
                else if (pPointCollection.PointCount == 3)
                {
                    // 2. 三个控制点(绘制前一段粗后端细)
                    if (tempPoint == null)
                    {
                        mx = ((pPointCollection.get_Point(0) as IPoint).X + (pPointCollection.get_Point(1) as IPoint).X) / 2;
                        my = ((pPointCollection.get_Point(0) as IPoint).Y + (pPointCollection.get_Point(1) as IPoint).Y) / 2;

                        pPoint = new PointClass();
                        pPoint.PutCoords(mx, my);
                        ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                        m_CtrlPts[0].X = x; m_CtrlPts[0].Y = y;
                        pPoint = pPointCollection.get_Point(2);
                        ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                        m_CtrlPts[2].X = x; m_CtrlPts[2].Y = y;
                        // The bend is found in pixels with integer division, e.g. tail midpoint
                        // (100,200) and tip (300,101) give (200,150).
                        m_CtrlPts[1].X = (m_CtrlPts[0].X + m_CtrlPts[2].X) / 2;
                        m_CtrlPts[1].Y = (m_CtrlPts[0].Y + m_CtrlPts[2].Y) / 2;
                    }
                    else
                    {

                        mx = ((pPointCollection.get_Point(0) as IPoint).X + (pPointCollection.get_Point(1) as IPoint).X) / 2;
                        my = ((pPointCollection.get_Point(0) as IPoint).Y + (pPointCollection.get_Point(1) as IPoint).Y) / 2;

                        pPoint = new PointClass();
                        pPoint.PutCoords(mx, my);
                        ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                        m_CtrlPts[0].X = x; m_CtrlPts[0].Y = y;
                        pPoint = pPointCollection.get_Point(2);
                        ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                        m_CtrlPts[1].X = x; m_CtrlPts[1].Y = y;

                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPoint, ref x, ref y);
                        m_CtrlPts[2].X = x; m_CtrlPts[2].Y = y;
                    }
                }
                else if (pPointCollection.PointCount == 4)
                {
                    // 3. 四个控制点
                    mx = ((pPointCollection.get_Point(0) as IPoint).X + (pPointCollection.get_Point(1) as IPoint).X) / 2;
                    my = ((pPointCollection.get_Point(0) as IPoint).Y + (pPointCollection.get_Point(1) as IPoint).Y) / 2;

                    pPoint = new PointClass();
                    pPoint.PutCoords(mx, my);
                    ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                    m_CtrlPts[0].X = x; m_CtrlPts[0].Y = y;
                    pPoint = pPointCollection.get_Point(2);
                    ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                    m_CtrlPts[1].X = x; m_CtrlPts[1].Y = y;
                    pPoint = pPointCollection.get_Point(3);
                    ArrowCommonClass.FromMapPoint(this.pDisplayTransformation, ref pPoint, ref x, ref y);
                    m_CtrlPts[2].X = x; m_CtrlPts[2].Y = y;
                }

                // 以下开始绘制单头箭头	

                double PathLength = 0; // 路径长度	
                // Returns no geometry when the bend and the tip coincide on screen, which
                // includes the cursor sitting on the last point.
                if ((m_CtrlPts[1].X == m_CtrlPts[2].X) && (m_CtrlPts[1].Y == m_CtrlPts[2].Y))
                {
                    return null;
                }
                // The arrowhead size comes from the last axis segment: one third of its length for
                // two points and 1 / 2.3 of it once a bend exists, with its base at 7/8 along that
                // segment.
                if (pPointCollection.PointCount == 2)
                {
                    // Without a bend, the head is measured along the whole straight axis from the
                    // tail midpoint to the tip.
                    ArrPts[0] = m_CtrlPts[0];
                    ArrPts[1] = m_CtrlPts[2];
                    PathLength = ArrowCommonClass.PathLen(ArrPts);
                    // The base sample is pts[(int)(Length * 7/8)], e.g. 80 samples pick index 70,
                    // so the head starts near the tip end of the segment.
                    ArrowCommonClass.CalInterPoints(ArrPts, 2, ref pts);

                    // 计算空心三角形的三个点坐标
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 7.0 / 8.0)], m_CtrlPts[2],
                        PathLength / 3.0, System.Math.PI / 5.0, System.Math.PI / 2.0, Math.PI / 10.0, ref pv);
                }
                // 绘制细直线( 采用此方法，是为了统一接口 )
                else if (pPointCollection.PointCount > 2)
                {
                    // With a bend, only the bend-to-tip segment sets the head size, so a long
                    // first leg does not enlarge the head.
                    ArrPts[0] = m_CtrlPts[1];
                    ArrPts[1] = m_CtrlPts[2];
                    PathLength = ArrowCommonClass.PathLen(ArrPts);
                    ArrowCommonClass.CalInterPoints(ArrPts, 2, ref pts);

                    // 计算空心三角形的三个点坐标
                    ArrowCommonClass.CalHollowArraowhead(pts[(int)(pts.Length * 7.0 / 8.0)], m_CtrlPts[2],
                        PathLength / 2.3, System.Math.PI / 5.0, System.Math.PI / 2.0, Math.PI / 10.0, ref pv);
                }
                // 绘制粗曲线并判断控制点没有重合
                PathLength = ArrowCommonClass.PathLen(m_CtrlPts);
                // pts is rebuilt from all three axis points, replacing the head-segment samples;
                // PathLength now covers the whole axis.
                ArrowCommonClass.CalInterPoints(m_CtrlPts, 3, ref pts);

                // 求尾部基点
                pPoint = pPointCollection.get_Point(0);
                ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pPoint, ref x, ref y);
                // Both tail corners are taken from the raw first two clicks, independent of which
                // axis branch was chosen above.
                rightPoint = new System.Drawing.Point(x, y);
                // 绘制头部基点
                pPoint = pPointCollection.get_Point(1);
                ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref pPoint, ref x, ref y);
                leftPoint = new System.Drawing.Point(x, y);
                // 求 左右侧 二分三分点
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, PathLength / 3, PathLength / 25, ref point, ref leftthirdPoint, true);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, PathLength * 2 / 3, PathLength / 25, ref point, ref lefttwopartPoint, true);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, PathLength / 3, PathLength / 25, ref point, ref rightthirdPoint, false);
                ArrowCommonClass.CalPathPerpenPoints(m_CtrlPts, PathLength * 2 / 3, PathLength / 25, ref point, ref righttwopartPoint, false);

                // 在中间位置切开 （ 会切开 3个控制点中的 1个 ）
                System.Drawing.Point[] arrTemp1 = new System.Drawing.Point[4];
                System.Drawing.Point[] arrTemp2 = new System.Drawing.Point[4];
                System.Drawing.Point[] arrTemp3 = new System.Drawing.Point[3];

                // Tells which side of the tail line the arrowhead vertex pv[2] lies on, so the
                // left and right edges are paired with the correct head corners and the outline
                // does not cross itself.
                bool bOptionWay = CommonFunction.OptionWay(leftPoint.X, leftPoint.Y, rightPoint.X, rightPoint.Y, pv[2].X, pv[2].Y);
                // When false, the first edge runs from leftPoint through the left offsets to
                // pv[0], and the return edge runs from pv[4] through the right offsets to
                // rightPoint.
                if (!bOptionWay) // 箭头的下半部分
                {
                    // 把BaseSymbol的中轴线 从 左到右 分成三分 ：

                    // 左下方的 控制点 = PathSymbol.EndPoint, leftPoint
                    arrTemp1[0] = leftPoint;
                    // 左下方的 二分三分点 
                    arrTemp1[1] = leftthirdPoint;
                    // 左下方的 三分二分点 
                    arrTemp1[2] = lefttwopartPoint;
                    // 三角形左方点
                    arrTemp1[3] = pv[0];

                    // 右下方的 三分二分点 
                    arrTemp2[0] = pv[4];
                    // 右下方的 二分三分点 
                    arrTemp2[1] = righttwopartPoint;
                    // 右下方的 控制点 = Rightpoint
                    arrTemp2[2] = rightthirdPoint;

                    arrTemp2[3] = rightPoint;

                }
                else
                { // 箭头的上半部分
                    // 把BaseSymbol的中轴线 从 左到右 分成三分 ：

                    // 左下方的 控制点 = PathSymbol.EndPoint, leftPoint
                    arrTemp1[0] = leftPoint;
                    // 左下方的 二分三分点 
                    arrTemp1[1] = rightthirdPoint;
                    // 左下方的 三分二分点 
                    arrTemp1[2] = righttwopartPoint;
                    // In this branch the first edge ends at pv[4], so the head must be walked in
                    // reverse for the outline to stay connected.
                    arrTemp1[3] = pv[4];

                    // 右下方的 三分二分点 
                    arrTemp2[0] = pv[0];
                    // 右下方的 二分三分点 
                    arrTemp2[1] = lefttwopartPoint;
                    // 右下方的 控制点 = Rightpoint
                    arrTemp2[2] = leftthirdPoint;

                    arrTemp2[3] = rightPoint;

                    // 对pv 数组进行调换:使pts在其中间能够通过
                    System.Drawing.Point temp = new System.Drawing.Point();

                    // After swapping pv[0]/pv[4] and pv[1]/pv[3], the head path starts where the
                    // first edge ended and ends at arrTemp2[0], keeping the segments end to end.
                    temp = pv[0];
                    pv[0] = pv[4];
                    pv[4] = temp;

                    temp = pv[1];
                    pv[1] = pv[3];
                    pv[3] = temp;
                }

                // 获取TOP 2部分 1/6处那个Point, 以连接 修饰边 的三个控制点
                point = pts[pts.Length / 15];

                // 连接 修饰边 的三个控制点
                arrTemp3[0] = rightPoint;
                // The notch apex is pts[Length / 15], e.g. 150 axis samples give index 10. The
                // notch goes rightPoint to apex to leftPoint, closing the loop back to the first
                // edge's start.
                arrTemp3[1] = point;
                arrTemp3[2] = leftPoint;

                // 实例化 最后的 几何图形 以及 IBezierCurveGEN
                ISegmentCollection pSegmentCollection = null;
                // Any other geometry type leaves pSegmentCollection null, and AddSegment then
                // throws into the catch below.
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pSegmentCollection = new PolygonClass();
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    pSegmentCollection = new PolylineClass();
                }
                // Order matters: first edge curve, then the head, then the return edge curve, then
                // the tail notch, so the segments form one continuous outline.
                IPointCollection pPointCol = pPtToCol(arrTemp1);
                // PutCoords on IBezierCurveGEN expects the four points in order: start, first
                // control, second control, end.
                IPoint[] tempPoint1 = new IPoint[4];
                tempPoint1[0] = pPointCol.get_Point(0);
                tempPoint1[1] = pPointCol.get_Point(1);
                tempPoint1[2] = pPointCol.get_Point(2);
                tempPoint1[3] = pPointCol.get_Point(3);
                IBezierCurveGEN pBezier = new BezierCurveClass();
                pBezier.PutCoords(ref tempPoint1);
                // Passing Type.Missing for both the before and after arguments appends each
                // segment at the end of the collection.
                object missing = Type.Missing;
                pSegmentCollection.AddSegment(pBezier as ISegment, ref missing, ref missing);

                // 将 三角点 加入到 IPolygon 中
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pPointCol = new PolygonClass();
                    pPointCol = pPtToCol2(pv);
                    IPolygon pArrGon2 = pPointCol as IPolygon;
                    // Adds the segments built between consecutive head points after the first
                    // edge.
                    pSegmentCollection.AddSegmentCollection(pArrGon2 as ISegmentCollection);
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    pPointCol = new PolylineClass();
                    pPointCol = pPtToCol1(pv);
                    IPolyline pArrGon2 = pPointCol as IPolyline;

                    // For polyline output, each pair of consecutive head points becomes one
                    // straight line, e.g. five points give four lines.
                    for (int i = 0; i < pPointCol.PointCount - 1; i++)
                    {
                        ILine templine = new LineClass();
                        templine.FromPoint = pPointCol.get_Point(i);
                        templine.ToPoint = pPointCol.get_Point(i + 1);
                        pSegmentCollection.AddSegment(templine as ISegment, ref missing, ref missing);
                    }
                }

                // tempPoint1 is reused, but a fresh BezierCurveClass is created so the segment
                // already added is not changed.
                pPointCol = pPtToCol(arrTemp2);
                pBezier = new BezierCurveClass();
                tempPoint1[0] = pPointCol.get_Point(0);
                tempPoint1[1] = pPointCol.get_Point(1);
                tempPoint1[2] = pPointCol.get_Point(2);
                tempPoint1[3] = pPointCol.get_Point(3);
                pBezier.PutCoords(ref tempPoint1);
                pSegmentCollection.AddSegment(pBezier as ISegment, ref missing, ref missing);

                // 将 修饰边的三个点 加入到 IPolygon 中	
                if (pGeoType == esriGeometryType.esriGeometryPolygon)
                {
                    pPointCol = new PolygonClass();
                    pPointCol = pPtToCol2(arrTemp3);
                    IPolygon pArrGon3 = pPointCol as IPolygon;
                    pSegmentCollection.AddSegmentCollection(pArrGon3 as ISegmentCollection);
                    // The assembled segment collection itself is the result; the notch pieces were
                    // appended to it, not returned separately.
                    pPolygon = pSegmentCollection as IPolygon;
                    pGeometry = pPolygon;
                }
                else if (pGeoType == esriGeometryType.esriGeometryPolyline)
                {
                    // 复合线
                    pPointCol = pPtToCol1(arrTemp3);
                    // Polyline output stays open as a path of segments; no ring is closed here.
                    IPolyline pArrGon3 = pPointCol as IPolyline;
                    pSegmentCollection.AddSegmentCollection(pArrGon3 as ISegmentCollection);
                    pGeometry = pSegmentCollection as IPolyline;
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown to the user; the method then returns null or a partly
                // built geometry.
                System.Windows.Forms.MessageBox.Show(ex.StackTrace + ex.Message);
            }

            // 返回 LineSymbol_Arrow_SwallowTailed
            return pGeometry;
        }

        /// <summary>
        /// 将屏幕点集转为 IPointCollection
        /// </summary>
        private IPointCollection pPtToCol(System.Drawing.Point[] pPts)
        {
            // A multipoint is used only as an ordered container, so the Bezier code can read the
            // converted points back by index.
            IPointCollection pPtCol = new MultipointClass();
            object missing = Type.Missing;

            // Screen to map conversion rounds through integer pixels, so the output is only as
            // precise as the current zoom allows.
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                // Pixel positions convert back to map coordinates with the same transformation
                // they came from, so the shape matches what was shown at the current zoom.
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPtCol.AddPoint(pPt, ref missing, ref missing);
            }

            return pPtCol;
        }
        /// <summary>
        /// 将屏幕点集转为 IPointCollection
        /// </summary>
        private IPointCollection pPtToCol1(System.Drawing.Point[] pPts)
        {
            // Uses a polyline container so callers can cast the result to IPolyline and append its
            // segments.
            IPointCollection pPtCol = new PolylineClass();
            object missing = Type.Missing;
            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPtCol.AddPoint(pPt, ref missing, ref missing);
            }
            return pPtCol;
        }

        /// <summary>
        /// Polygon counterpart of pPtToCol1, used for the head and notch when polygon output is
        /// requested, so the result casts to IPolygon.
        /// </summary>
        private IPointCollection pPtToCol2(System.Drawing.Point[] pPts)
        {
            IPointCollection pPtCol = new PolygonClass();
            object missing = Type.Missing;

            for (int i = 0; i < pPts.Length; i++)
            {
                IPoint pPt = new PointClass();
                pPt = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPtCol.AddPoint(pPt, ref missing, ref missing);
            }

            return pPtCol;
        }
    }
}
