/*
 * Shapes a rounded three-corner outline from the points captured so far. DrawRendezvousArea turns
 * the map points into three pixel corners in m_CtrlPts, using the cursor position while fewer than
 * three points exist. It rotates the corners so the longest side runs from corner 0 to corner 1,
 * then places Bezier handles around each corner with CalculatePoints. Four cubic segments run from
 * corner 0 to midpoint pt7, corner 1, corner 2 and back to corner 0, each converted to map
 * coordinates by pPtToCol. pPtToCol relies on pDisplayTransformation, which DrawRendezvousArea
 * sets at its start.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using System.Drawing;
namespace MarkerLib.Classes
{
    /// <summary>
    /// Builds a closed outline of four cubic Bezier segments through three screen-space control
    /// points, returned as a polyline in map coordinates.
    /// </summary>
    public class RendezvousAreaClass// 集结地箭头类
    {
        private Point controlPoint;
        /// <summary>
        /// The three corners in screen pixels. They persist between calls, so a PointCount outside
        /// 1 to 3 reuses the corners of the previous call. Before any call they are all (0,0),
        /// which the shared-coordinate check rejects.
        /// </summary>
        private Point[] m_CtrlPts;
        private Graphics m_Graphics;
        private Point point;
        private Point pt1;
        private Point pt2;
        private Point pt3;
        private Point pt4;
        private Point pt5;
        private Point pt6;
        private Point pt7;
        private Point pt8;
        private Point pt9;
        private bool m_pWay = false;
        /// <summary>
        /// Taken from the active view on every call and reused by pPtToCol, so all pixel and map
        /// conversions within one call use the same transformation.
        /// </summary>
        private IDisplayTransformation pDisplayTransformation = null;

        /// <summary>
        /// Keeps the Graphics and sets up the same empty points and three-slot corner array as the
        /// parameterless constructor.
        /// </summary>
        public RendezvousAreaClass(Graphics Graphics)
        {
            this.m_Graphics = Graphics;
            pt1 = new Point();
            pt2 = new Point();
            pt3 = new Point();
            pt4 = new Point();
            pt5 = new Point();
            pt6 = new Point();
            pt7 = new Point();
            pt8 = new Point();
            pt9 = new Point();
            point = new Point();
            m_CtrlPts = new Point[3];
        }
        public RendezvousAreaClass()
        {
            pt1 = new Point();
            pt2 = new Point();
            pt3 = new Point();
            pt4 = new Point();
            pt5 = new Point();
            pt6 = new Point();
            pt7 = new Point();
            pt8 = new Point();
            pt9 = new Point();
            point = new Point();
            m_CtrlPts = new Point[3];
        }

        // 绘制集结地每个阶段中的箭头
        public IGeometry DrawRendezvousArea(IPointCollection pPointCollection, IActiveView pActiveView,
            IPoint tempPoint, esriGeometryType pGeoType)
        { 
            IGeometry plimElement = null;
            // The four Bezier segments are appended to this path in order, so it starts and ends
            // at m_CtrlPts[0].
            PathClass pPath = new PathClass();

            double k = 0;
            double angle = 0;
            double length = 0;
            int x = 0;
            int y = 0;

            try
            {
                // Read fresh on each call, so a pan or zoom since the last call is reflected in
                // the pixel coordinates.
                pDisplayTransformation = pActiveView.ScreenDisplay.DisplayTransformation;
                //将地理坐标转为设备坐标，绘制地理坐标至设备坐标的集合
                IPoint tempIPoint;
                Point endPoint;
                int j;
                #region
                if (pPointCollection.PointCount == 1)
                {
                    // With one captured point, corner 0 is that point and corner 1 is the cursor
                    // position tempPoint.
                    tempIPoint = pPointCollection.get_Point(0);
                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempIPoint, ref x, ref y);
                    m_CtrlPts[0] = new Point(x, y);

                    ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPoint, ref x, ref y);
                    m_CtrlPts[1] = new Point(x, y);

                    endPoint = new Point();
                    length = ArrowCommonClass.Length(m_CtrlPts[0], m_CtrlPts[1]);
                    // With one captured point, the third corner is placed off the line from the
                    // first point to the cursor, offset by half that distance. For example, a
                    // 100-pixel span gives offsets of 50.
                    ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], m_CtrlPts[1], length / 2, length / 2, ref point, ref endPoint, true);
                    m_CtrlPts[2] = endPoint;

                }
                else if (pPointCollection.PointCount == 2)
                {
                    // With two captured points, both become corners. When tempPoint is null, no
                    // cursor position is offered, so the third corner is built off their line as
                    // in the one-point case.
                    for (j = 0; j < pPointCollection.PointCount; j++)
                    {
                        tempIPoint = pPointCollection.get_Point(j);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempIPoint, ref x, ref y);
                        m_CtrlPts[j] = new Point(x, y);
                    }
                    // While the third point is still being placed, the cursor position stands in
                    // for it.
                    if (tempPoint != null)
                    {
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempPoint, ref x, ref y);
                        controlPoint = new Point(x, y);
                        m_CtrlPts[2] = controlPoint;
                    }
                    else
                    {
                        endPoint = new Point();
                        length = ArrowCommonClass.Length(m_CtrlPts[0], m_CtrlPts[1]);
                        ArrowCommonClass.CalLinePerpenPoints(m_CtrlPts[0], m_CtrlPts[1], length / 2, length / 2, ref point, ref endPoint, true);
                        m_CtrlPts[2] = endPoint;
                    }

                }
                else if (pPointCollection.PointCount == 3)
                {
                    for (j = 0; j < pPointCollection.PointCount; j++)
                    {
                        tempIPoint = pPointCollection.get_Point(j);
                        ArrowCommonClass.FromMapPoint(pDisplayTransformation, ref tempIPoint, ref x, ref y);
                        m_CtrlPts[j] = new Point(x, y);
                    }
                }
                // A third point sharing an X or Y with either other point makes one of the slopes
                // below infinite or zero, so no outline is produced for it.
                if (m_CtrlPts[2].X == m_CtrlPts[1].X || m_CtrlPts[2].Y == m_CtrlPts[1].Y
                    || m_CtrlPts[2].X == m_CtrlPts[0].X || m_CtrlPts[2].Y == m_CtrlPts[0].Y
                    || m_CtrlPts[0].X == m_CtrlPts[1].X)
                {
                    // This return happens inside the try body, so no message box is shown for the
                    // degenerate case.
                    return null;
                }
                // d1, d2 and d3 are the lengths of sides 0–1, 1–2 and 2–0.
                double d1 = ArrowCommonClass.Length(m_CtrlPts[0], m_CtrlPts[1]);
                double d2 = ArrowCommonClass.Length(m_CtrlPts[1], m_CtrlPts[2]);
                double d3 = ArrowCommonClass.Length(m_CtrlPts[2], m_CtrlPts[0]);
                // Reorders the corners so the longest side always runs from m_CtrlPts[0] to
                // m_CtrlPts[1]. The pt6/pt7/pt8 bulge below is built on that side.
                if (d2 > d1 && d2 > d3)
                {
                    // Both branches rotate the cyclic order, so the winding of the three corners
                    // is kept. For corners A, B and C, the order becomes B, C, A if side B–C is
                    // longest, and C, A, B if side C–A is longest. A tie with side 0–1 keeps the
                    // order, since both tests are strict.
                    point = m_CtrlPts[0];
                    m_CtrlPts[0] = m_CtrlPts[1];
                    m_CtrlPts[1] = m_CtrlPts[2];
                    m_CtrlPts[2] = point;
                }
                else if (d3 > d1 && d3 > d2)
                {
                    point = m_CtrlPts[1];
                    m_CtrlPts[1] = m_CtrlPts[0];
                    m_CtrlPts[0] = m_CtrlPts[2];
                    m_CtrlPts[2] = point;
                }
                //顺时针1，逆时针为0
                m_pWay = CommonFunction.OptionWay(m_CtrlPts[0].X, m_CtrlPts[0].Y, m_CtrlPts[1].X, m_CtrlPts[1].Y,
                                                        m_CtrlPts[2].X, m_CtrlPts[2].Y);

                // Integer pixel differences are cast to double so the slope is not truncated.
                k = (m_CtrlPts[0].Y - m_CtrlPts[1].Y) / (double)(m_CtrlPts[0].X - m_CtrlPts[1].X);//求两点的斜率
                length = ArrowCommonClass.Length(m_CtrlPts[1], m_CtrlPts[0]);
                // The Y comparison and the sign of k together decide which root of CalculatePoints
                // counts as left. This keeps each control point on the same side as its curve's
                // travel direction.
                if (m_CtrlPts[0].Y > m_CtrlPts[1].Y)
                {
                    if (k < 0)
                    {
                        // pt2 and pt3 are Bezier handles through the opposite corner, parallel to
                        // the long side and a third of its length from that corner. For a 90-pixel
                        // side they are 30 pixels away.
                        CalculatePoints(k, m_CtrlPts[2], length / 3, ref pt3, ref pt2);
                    }
                    else
                    {
                        CalculatePoints(k, m_CtrlPts[2], length / 3, ref pt2, ref pt3);
                    }
                }
                else
                {
                    if (k < 0)
                    {
                        CalculatePoints(k, m_CtrlPts[2], length / 3, ref pt2, ref pt3);
                    }
                    else
                    {
                        CalculatePoints(k, m_CtrlPts[2], length / 3, ref pt3, ref pt2);
                    }
                }
                // The same construction on side 1–2 places pt4 and pt5 around corner 0, a third of
                // that side's length away. pt5 becomes the outgoing handle of the first segment
                // and pt4 the incoming handle of the last.
                k = (m_CtrlPts[1].Y - m_CtrlPts[2].Y) / (double)(m_CtrlPts[1].X - m_CtrlPts[2].X);//求两点的斜率
                length = ArrowCommonClass.Length(m_CtrlPts[2], m_CtrlPts[1]);
                if (m_CtrlPts[1].Y > m_CtrlPts[2].Y)
                {
                    if (k < 0)
                    {
                        CalculatePoints(k, m_CtrlPts[0], length / 3, ref pt5, ref pt4);
                    }
                    else
                    {
                        CalculatePoints(k, m_CtrlPts[0], length / 3, ref pt4, ref pt5);
                    }
                }
                else
                {
                    if (k < 0)
                    {
                        CalculatePoints(k, m_CtrlPts[0], length / 3, ref pt4, ref pt5);
                    }
                    else
                    {
                        CalculatePoints(k, m_CtrlPts[0], length / 3, ref pt5, ref pt4);
                    }
                }
                // Side 2–0 places pt1 and pt9 around corner 1. pt9 is the incoming handle of the
                // second segment at corner 1, and pt1 the outgoing handle of the third.
                k = (m_CtrlPts[2].Y - m_CtrlPts[0].Y) / (double)(m_CtrlPts[2].X - m_CtrlPts[0].X);//求两点的斜率
                length = ArrowCommonClass.Length(m_CtrlPts[2], m_CtrlPts[0]);
                if (m_CtrlPts[2].Y > m_CtrlPts[0].Y)
                {
                    if (k < 0)
                    {
                        CalculatePoints(k, m_CtrlPts[1], length / 3, ref pt1, ref pt9);
                    }
                    else
                    {
                        CalculatePoints(k, m_CtrlPts[1], length / 3, ref pt9, ref pt1);
                    }
                }
                else
                {
                    if (k < 0)
                    {
                        CalculatePoints(k, m_CtrlPts[1], length / 3, ref pt9, ref pt1);
                    }
                    else
                    {
                        CalculatePoints(k, m_CtrlPts[1], length / 3, ref pt1, ref pt9);
                    }
                }
                // Integer division truncates the midpoint toward zero.
                pt7.X = (m_CtrlPts[0].X + m_CtrlPts[1].X) / 2;//pt7取m_CtrlPts[0]和m_CtrlPts[1]的中心点
                // Y is halved with the same truncation as X, so corners at Y 101 and 200 give 150.
                pt7.Y = (m_CtrlPts[0].Y + m_CtrlPts[1].Y) / 2;

                // The corners have not moved since the first handle block, so this k and length
                // equal the ones computed there for side 0–1.
                k = (m_CtrlPts[0].Y - m_CtrlPts[1].Y) / (double)(m_CtrlPts[0].X - m_CtrlPts[1].X);//pt6和pt8位移，pt6靠近m_CtrlPts[0]，pt8靠近m_CtrlPts[1]
                length = ArrowCommonClass.Length(m_CtrlPts[1], m_CtrlPts[0]);
                if (m_CtrlPts[0].Y > m_CtrlPts[1].Y)
                {
                    if (k < 0)
                    {
                        // pt6 and pt8 sit on the long side, a sixth of its length either side of
                        // its midpoint. They pull the two half-curves meeting at pt7.
                        CalculatePoints(k, pt7, length / 6, ref pt6, ref pt8);
                    }
                    else
                    {
                        CalculatePoints(k, pt7, length / 6, ref pt8, ref pt6);
                    }
                }
                else
                {
                    if (k < 0)
                    {
                        CalculatePoints(k, pt7, length / 6, ref pt8, ref pt6);
                    }
                    else
                    {
                        CalculatePoints(k, pt7, length / 6, ref pt6, ref pt8);
                    }
                }
                //最终计算出每个箭头的4个顶点
                Point[] oneArrow = new Point[4];
                // Each array is the control polygon of one cubic Bezier: start, two handles, end.
                // Consecutive arrays share an end and a start point, so the outline runs without
                // gaps through corner 0, pt7, corner 1, corner 2 and back to corner 0. At each
                // joint the two handles lie on one line through that point, up to pixel rounding,
                // so the tangents of adjoining segments line up there.
                oneArrow[0] = m_CtrlPts[0];
                oneArrow[1] = pt5;
                oneArrow[2] = pt6;
                oneArrow[3] = pt7;

                Point[] twoArrow = new Point[4];
                twoArrow[0] = pt7;
                twoArrow[1] = pt8;
                twoArrow[2] = pt9;
                twoArrow[3] = m_CtrlPts[1];

                Point[] threeArrow = new Point[4];
                threeArrow[0] = m_CtrlPts[1];
                threeArrow[1] = pt1;
                threeArrow[2] = pt2;
                threeArrow[3] = m_CtrlPts[2];

                Point[] fourArrow = new Point[4];
                fourArrow[0] = m_CtrlPts[2];
                fourArrow[1] = pt3;
                fourArrow[2] = pt4;
                fourArrow[3] = m_CtrlPts[0];

                ISegmentCollection pBase = pPath as ISegmentCollection;
                IPointCollection pPointCollection1 = pPtToCol(oneArrow);
                IPoint[] points = new IPoint[4];
                // Each array is converted back to map coordinates before it becomes a Bezier
                // segment.
                points[0] = pPointCollection1.get_Point(0);
                points[1] = pPointCollection1.get_Point(1);
                points[2] = pPointCollection1.get_Point(2);
                points[3] = pPointCollection1.get_Point(3);
                // PutCoords takes the four points in Bezier order: from point, first control
                // point, second control point, to point.
                IBezierCurveGEN pBeziercurve = new BezierCurveClass();
                pBeziercurve.PutCoords(ref points);
                // Passing Type.Missing as both the before and after arguments appends each segment
                // at the end of the path.
                object temp = Type.Missing;
                pBase.AddSegment(pBeziercurve as ISegment, ref temp, ref temp);
                // 第二个箭头
                pPointCollection1 = pPtToCol(twoArrow);
                points[0] = pPointCollection1.get_Point(0);
                points[1] = pPointCollection1.get_Point(1);
                points[2] = pPointCollection1.get_Point(2);
                points[3] = pPointCollection1.get_Point(3);
                pBeziercurve = new BezierCurveClass();
                pBeziercurve.PutCoords(ref points);
                pBase.AddSegment(pBeziercurve as ISegment, ref temp, ref temp);

                // 第三个箭头
                pPointCollection1 = pPtToCol(threeArrow);
                points[0] = pPointCollection1.get_Point(0);
                points[1] = pPointCollection1.get_Point(1);
                points[2] = pPointCollection1.get_Point(2);
                points[3] = pPointCollection1.get_Point(3);
                pBeziercurve = new BezierCurveClass();
                pBeziercurve.PutCoords(ref points);
                pBase.AddSegment(pBeziercurve as ISegment, ref temp, ref temp);
                // 第四个箭头
                pPointCollection1 = pPtToCol(fourArrow);
                points[0] = pPointCollection1.get_Point(0);
                points[1] = pPointCollection1.get_Point(1);
                points[2] = pPointCollection1.get_Point(2);
                points[3] = pPointCollection1.get_Point(3);
                pBeziercurve = new BezierCurveClass();
                pBeziercurve.PutCoords(ref points);
                pBase.AddSegment(pBeziercurve as ISegment, ref temp, ref temp);
                pPath = pBase as PathClass;

                PolylineClass pPolyline = new PolylineClass();
                // The closed outline is returned as a single-path polyline whose start and end are
                // both corner 0.
                pPolyline.AddGeometry(pPath, ref temp, ref temp);
                plimElement = pPolyline;
                #endregion
            }
            catch (Exception exc)
            {
                // Failures are shown to the user, and the method still returns whatever
                // plimElement holds, which is null.
                MessageBox.Show(exc.StackTrace + exc.Message);

            }
            // This is null here only after an exception, and otherwise holds the polyline.
            return plimElement;
        }

        /// <summary>
        /// Turns screen points into a multipoint in map coordinates, in the same order.
        /// </summary>
        private IPointCollection pPtToCol(Point[] pPts)
        {
            IPointCollection pPointCollection;
            pPointCollection = new MultipointClass();
            object Missing = Type.Missing;
            IPoint pPoint;
            for (int i = 0; i < pPts.Length; i++)
            {
                pPoint = new PointClass();
                // ToMapPoint takes integer pixel coordinates and returns the map point that is
                // stored in the collection.
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointCollection.AddPoint(pPoint, ref Missing, ref Missing);
            }

            return pPointCollection;

        }


        /// <summary>
        /// Same conversion as pPtToCol, but the points are gathered into a polyline, so they become
        /// connected vertices in the given order.
        /// </summary>
        private IPointCollection pPtToCol1(Point[] pPts)
        {
            IPointCollection pPointCollection;
            pPointCollection = new PolylineClass();
            object Missing = Type.Missing;
            IPoint pPoint;
            for (int i = 0; i < pPts.Length; i++)
            {
                pPoint = new PointClass();
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointCollection.AddPoint(pPoint, ref Missing, ref Missing);
            }

            return pPointCollection;

        }

        /// <summary>
        /// Same conversion again, with the points gathered into a polygon.
        /// </summary>
        private IPointCollection pPtToCol2(Point[] pPts)
        {
            IPointCollection pPointCollection;
            pPointCollection = new PolygonClass();
            object Missing = Type.Missing;
            IPoint pPoint;
            for (int i = 0; i < pPts.Length; i++)
            {
                pPoint = new PointClass();
                pPoint = pDisplayTransformation.ToMapPoint(pPts[i].X, pPts[i].Y);
                pPointCollection.AddPoint(pPoint, ref Missing, ref Missing);
            }

            return pPointCollection;

        }

        // 以CenPt为中心点，k为斜率，distance为长度，算left和right两点
        private void CalculatePoints(double k, Point CenPt, double distance, ref Point LeftPt, ref Point RightPt)
        {
            // Finds the two points at distance from CenPt along the line y = kx + b through it.
            // Substituting into (x − x0)² + (y − y0)² = d² gives A·x² + B·x + C = 0, whose roots
            // are x0 ± d/√(k²+1). Since A is positive, LeftPt always gets the smaller X. For
            // example, with CenPt (100,100), k = 0.75 and distance 50: b = 25, A = 1.5625, B =
            // −312.5 and C = 13125. The square root of the discriminant is 125, so LeftPt =
            // (60,70) and RightPt = (140,130).
            double x = CenPt.X;
            double y = CenPt.Y;
            double b = y - k * x;
            double A = (k * k) + 1;
            double B = (2 * k * (b - y) - 2 * x);
            double C = ((b - y) * (b - y)) + x * x - distance * distance;
            // An infinite k, from a vertical line, gives NaN, which the int cast cannot represent.
            // The check on the corners above rules this case out for every side.
            LeftPt.X = (int)((-B - System.Math.Sqrt(B * B - 4 * A * C)) / (2 * A));
            RightPt.X = (int)((-B + System.Math.Sqrt(B * B - 4 * A * C)) / (2 * A));
            // Y is computed from the already truncated X, so each point sits on the line at an
            // integer X. The cast then truncates Y toward zero as well.
            LeftPt.Y = (int)(k * LeftPt.X + b);
            RightPt.Y = (int)(k * RightPt.X + b);
        }
    }
}
