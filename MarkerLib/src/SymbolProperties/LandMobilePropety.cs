/*
 * Defines a line symbol from 2 to 10 control points that draws a center line with a gap between
 * 3/7 and 4/7 of its length, an outline spanning that gap, a fitting of strokes and a filled
 * triangle inside the gap, and an end arrow. Calculate builds the preview polyline from the placed
 * points and the cursor; GetGraphParts converts such a curve to device pixels. Every inner shape
 * is laid out along the line between the gap's two ends, at fractions of their pixel distance,
 * with offset points from ScreenCalculate.GetVertex. Parts are returned in order: outline and
 * strokes, center line, filled triangle, arrow.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class LandMobilePropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 10; }
        }
        public override int MinPointCount
        {
            get { return 2; }
        }
        /// <summary>
        /// One control point gives a straight polyline from it to the cursor. Two or more go
        /// through MapCalculate.PCToLine with the cursor, and Smooth(0) then converts the result
        /// into a smooth curve.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            IPointCollection pts = ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeometry = null;
            if (pts.PointCount == 1)
            {
                IPoint point = new PointClass();
                point = pts.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = point;
                pPolyline.ToPoint = mouseMovePoint;
                pGeometry = pPolyline as IGeometry;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pts, mouseMovePoint);
                pPolyline.Smooth(0);
                pGeometry = pPolyline as IGeometry;
            }
            return pGeometry;
        }
        /// <summary>
        /// This symbol builds no geometry from a screen point, so null is returned.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// geometry must be a curve and trans an IDisplayTransformation; the cast on the next line
        /// throws for any other transformation. The results are four GraphParts whose paths are in
        /// device pixels.
        /// </summary>
        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            //创设GraphParts容器
            GraphPartCollections graphParts = new GraphPartCollections();
            ICurve pCurve = geometry as ICurve;
            //准备显示的Path
            System.Drawing.Drawing2D.GraphicsPath myPath = new GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath myPath1 = new GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath myPath2 = new GraphicsPath();
            //前点
            IPoint pFp = pCurve.FromPoint;
            //后点
            IPoint pTp = pCurve.ToPoint;
            //原点
            int originX, originY;
            displayTransformation.FromMapPoint(pFp, out originX, out originY);
            //终点
            int targetX, targetY;
            displayTransformation.FromMapPoint(pTp, out targetX, out targetY);
            //我的点
            int myX, myY;

            //当前长度
            double oldLength = displayTransformation.ToPoints(pCurve.Length) * 4 / 3;
            //相差半径
            double dbOffsetX, dbOffsetY;
            PointF pstartright;
            PointF pEndRight;
            PointF PrightVertex = new PointF();
            PointF PrightVertex1 = new PointF();
            PointF Pright = new PointF();
            PointF endPoint1 = new PointF();
            PointF endPoint2 = new PointF();
            PointF endPoint3 = new PointF();
            PointF endPoint0 = new PointF();
            PointF endPoint4 = new PointF();
            //间距
            double pathwidth = oldLength * ratio / 30;
            if (pathwidth < 4)
                pathwidth = 4;
            double pathWidth1 = oldLength * ratio / 80;
            if (pathWidth1 < 2)
                pathwidth = 2;
            // Sample count is oldLength/10, so 600 gives a step of 1/60. If oldLength is under 10
            // the count is 0 and the step is positive infinity, which skips the first loop and
            // runs the second once.
            int number = (int)(oldLength / 10);
            dbOffsetX = originX;
            dbOffsetY = originY;
            double i = 1.0 / number;
            // Draws the first stretch of center line, from the start point to the last sample not
            // beyond 3/7. Each step is its own two-point figure joining consecutive pixel
            // positions.
            for (; i <= 3.0 / 7; i += 1.0 / number)
            {
                IPoint curePoint = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, curePoint);
                displayTransformation.FromMapPoint(curePoint, out myX, out myY);
                pstartright = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
                pEndRight = new System.Drawing.PointF((float)myX, (float)myY);
                myPath1.StartFigure();
                myPath1.AddLine(pstartright, pEndRight);
                myPath1.CloseFigure();
                dbOffsetX = myX;
                dbOffsetY = myY;
            }
            // Pright is the gap's near end (the last sample before 3/7) and PrightVertex is its
            // far end at exactly 4/7. Every later position in the gap is measured between these
            // two.
            Pright = new PointF((float)dbOffsetX, (float)dbOffsetY);
            IPoint curePoint1 = new PointClass();
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 4.0 / 7.0, true, curePoint1);
            displayTransformation.FromMapPoint(curePoint1, out myX, out myY);
            dbOffsetX = myX;
            dbOffsetY = myY;
            PrightVertex = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
            i = 4.0 / 7.0;
            // Second stretch of center line from 4/7 to the last sample below 1. The first pass
            // samples 4/7 again and yields a zero-length segment.
            for (; i < 1; i += 1.0 / number)
            {
                IPoint curePoint = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, curePoint);
                displayTransformation.FromMapPoint(curePoint, out myX, out myY);
                pstartright = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
                pEndRight = new System.Drawing.PointF((float)myX, (float)myY);
                myPath1.StartFigure();
                myPath1.AddLine(pstartright, pEndRight);
                myPath1.CloseFigure();
                dbOffsetX = myX;
                dbOffsetY = myY;
            }
            // Offset points at the gap ends at distance pathwidth. pties and pties2 share the near
            // end and differ only in the flag; pties1 is based at the far end. [0] is X and [1] is
            // Y.
            double[] pties = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, Pright.X, Pright.Y, pathwidth, true);
            double[] pties2 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, Pright.X, Pright.Y, pathwidth, false);
            double[] pties1 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, PrightVertex.X, PrightVertex.Y, pathwidth, false);
            // The direction between the gap ends is measured on map points from GetAngle. 90 and
            // 270 are swapped before the angle is applied to screen offsets.
            IPoint p = displayTransformation.ToMapPoint((int)Pright.X, (int)Pright.Y);
            IPoint p1 = displayTransformation.ToMapPoint((int)PrightVertex.X, (int)PrightVertex.Y);
            double angle = MapCalculate.GetAngle(p, p1);
            if (angle == 90)
                angle = 270;
            else
                if (angle == 270)
                    angle = 90;
            // Point at 0.8 of the gap's pixel length from the near end; the sine is subtracted
            // because device Y grows downward. The same cosine/sine pattern places every point
            // below at another fraction.
            double dBtemp = Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y)) * 0.8;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            double[] pties3 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, pathwidth, true);
            endPoint3 = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            endPoint2 = new System.Drawing.PointF((float)pties2[0], (float)pties2[1]);
            endPoint1 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            // The offset result goes to endPoint0 rather than Pright, so Pright keeps the gap's
            // near end. The distance and positions computed below depend on it.
            endPoint0 = new System.Drawing.PointF((float)pties3[0], (float)pties3[1]);
            PrightVertex1 = new System.Drawing.PointF((float)myX, (float)myY);
            myPath.StartFigure();
            // Closed five-point outline across the gap: two near-end offsets, the far-end offset,
            // the 4/7 point and the offset at 0.8.
            myPath.AddLines(new PointF[] { endPoint3, endPoint2, endPoint1, PrightVertex, endPoint0 });
            myPath.CloseFigure();

            // The next block builds a zig-zag inside the gap with offsets of 0.15 of the gap
            // length d. For example, with d = 60 the offsets are 9 pixels, and the points sit 12,
            // 30 and 48 pixels from the near end, at fractions 0.2, 0.5 and 0.8.
            dBtemp = (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.2;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            // PrightVertex1 is the zig-zag's first vertex, at 0.2 of d, offset with the flag true.
            pties = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.15, true);
            PrightVertex1 = new System.Drawing.PointF((float)pties[0], (float)pties[1]);

            // endPoint0 is reused for an outer point at 0.2 of d, offset by 1.5*pathwidth (30 when
            // pathwidth is 20). It is the far end of a stroke drawn later.
            pties1 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, pathwidth * 1.5, true);
            endPoint0 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            // At 0.5 of d both flags are used. pties gives endPoint2 (flag true) and pties1 gives
            // endPoint3 (flag false), so the zig-zag crosses the line here.
            dBtemp = (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.5;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            pties = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.15, true);
            pties1 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.15, false);
            endPoint2 = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            endPoint3 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            // At 0.8 of d two points are computed: endPoint1, the last zig-zag vertex with flag
            // false, and endPoint4, the outer end of a second stroke at 1.5*pathwidth.
            dBtemp = (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.8;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            pties1 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.15, false);
            endPoint1 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            pties1 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, pathwidth * 1.5, true);
            endPoint4 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            // StartFigure without CloseFigure keeps the zig-zag open. Its order is 0.2 (true
            // side), 0.5 (false), 0.5 (true), 0.8 (false).
            myPath.StartFigure();
            myPath.AddLines(new PointF[] { PrightVertex1, endPoint3, endPoint2, endPoint1 });
            // Inner ends of the two strokes are computed next. endPoint3 sits at 0.3 of d and
            // PrightVertex1 at 0.7 of d, both offset by pathwidth with the flag true, so earlier
            // values of these variables are replaced.
            dBtemp = (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.3;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            pties = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, pathwidth, true);
            endPoint3 = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            dBtemp = (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) * 0.7;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            pties = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, pathwidth, true);
            PrightVertex1 = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            // Two open single-line figures are added. One runs from 0.3/pathwidth to
            // 0.2/1.5*pathwidth, the other from 0.7/pathwidth to 0.8/1.5*pathwidth.
            myPath.StartFigure();
            myPath.AddLine(endPoint3, endPoint0);
            myPath.StartFigure();
            myPath.AddLine(PrightVertex1, endPoint4);
            // The angle is measured again, now along the zig-zag's last leg from endPoint2 to
            // endPoint1, with the same 90/270 swap.
            p = displayTransformation.ToMapPoint((int)endPoint2.X, (int)endPoint2.Y);
            p1 = displayTransformation.ToMapPoint((int)endPoint1.X, (int)endPoint1.Y);
            angle = MapCalculate.GetAngle(p, p1);
            if (angle == 270)
            {
                angle = 90;
            }
            else
                if (angle == 90)
                {
                    angle = 270;
                }
            // Base point for the triangle lies d/4 pixels from endPoint2 along that leg, for
            // example 15 pixels when d is 60. Pright and PrightVertex still hold the gap ends
            // here, so d is unchanged.
            dbOffsetX = endPoint2.X + (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) / 4 * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = endPoint2.Y - (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) / 4 * Math.Sin(angle * Math.PI / 180);
            pathwidth = oldLength * ratio / 120;
            // Two points at d/20 (3 pixels when d is 60) on both flag sides of the base point.
            // They must be computed before Pright and PrightVertex are overwritten on the next
            // lines, because d is read from those two.
            pties = ScreenCalculate.GetVertex(endPoint2.X, endPoint2.Y, endPoint1.X, endPoint1.Y, dbOffsetX, dbOffsetY, (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) / 20, true);
            pties1 = ScreenCalculate.GetVertex(endPoint2.X, endPoint2.Y, endPoint1.X, endPoint1.Y, dbOffsetX, dbOffsetY, (Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y))) / 20, false);

            Pright = new PointF((float)pties[0], (float)pties[1]);
            PrightVertex = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            dbOffsetX = (endPoint2.X) + 20 * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = (endPoint2.Y) - 20 * Math.Sin(angle * Math.PI / 180);
            PrightVertex1 = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
            endPoint0 = new System.Drawing.PointF((float)endPoint0.X, (float)endPoint0.Y);
            myPath2.StartFigure();
            // Triangle with endPoint1 as its apex and the two d/20 points as its base. It becomes
            // the only Fill part.
            myPath2.AddPolygon(new PointF[] { Pright, endPoint1, PrightVertex });
            myPath2.CloseFigure();




            // Parts are added in order: outline and strokes as Line, center line as Line, triangle
            // as Fill, then the arrow.
            GraphPart part = new GraphPart();
            part.GPath = myPath;
            part.GType = enumGraphType.Line;
            graphParts.Add(part);
            GraphPart part1 = new GraphPart();
            part1.GPath = myPath1;
            part1.GType = enumGraphType.Line;
            graphParts.Add(part1);
            GraphPart part2 = new GraphPart();
            part2.GPath = myPath2;
            part2.GType = enumGraphType.Fill;
            graphParts.Add(part2);
            pathWidth1 = oldLength * ratio / 100;
            double arrowLength = 0;
            // Arrow sizing follows oldLength. Under 400, arrowLength is 1 - 12/oldLength with
            // width 4 (300 gives 0.96). Over 1000, it is 1 - 40/oldLength with width 13 (2000
            // gives 0.98). Otherwise it is 0.97 with width oldLength*ratio/100.
            if (oldLength < 400)
            {
                arrowLength = 1 - 12.0 / oldLength;
                pathWidth1 = 4;
            }
            else
                if (oldLength > 1000)
                {
                    arrowLength = 1 - 40.0 / oldLength;
                    pathWidth1 = 13;
                }
                else
                {
                    arrowLength = 0.97;

                }
            // MapCalculate.DrawArrow builds the arrow part from the curve, the transformation and
            // the sizes chosen above.
            GraphPart part3 = MapCalculate.DrawArrow(pCurve, displayTransformation, pathWidth1, arrowLength);
            graphParts.Add(part3);
            return graphParts;
        }
    }
}
