/*
 * Defines a road-style line symbol built from 2 to 10 control points. Calculate turns the placed
 * points plus the cursor into a preview polyline, and GetGraphParts renders such a curve in screen
 * space. GetGraphParts samples the curve in device pixels to draw a center line with a gap between
 * 3/7 and 4/7 of its length, puts a closed five-point outline in that gap, and adds an arrow from
 * MapCalculate.DrawArrow. The parts are returned in order: outline, center line, arrow.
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
    public class HighWayPropety : BaseProperty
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
        /// With a single control point the preview is a straight two-point polyline to the cursor.
        /// With more, MapCalculate.PCToLine builds the line from the points and the cursor, and
        /// Smooth(0) converts it into a smooth curve before it is returned.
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
        /// The screen-point variant produces no geometry for this symbol and returns null.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// Expects geometry to be a curve and trans to be an IDisplayTransformation; the explicit
        /// cast on the next line throws otherwise. All drawing happens in device pixels obtained
        /// through FromMapPoint, and every size below scales with oldLength and ratio.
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
            //间距
            double pathwidth = oldLength * ratio / 30;
            if (pathwidth < 4)
                pathwidth = 4;
            double pathWidth1 = oldLength * ratio / 80;
            if (pathWidth1 < 2)
                pathwidth = 2;
            // One sample per 10 units of oldLength, so 600 gives 60 samples and a step of 1/60
            // along the curve. Below 10 the count is 0 and 1.0/number is positive infinity, so the
            // first loop does not run and the second runs once.
            int number = (int)(oldLength / 10);
            dbOffsetX = originX;
            dbOffsetY = originY;
            double i = 1.0 / number;
            // Walks from 1/number up to 3/7 of the length, starting at the curve's start point and
            // adding one separate two-point figure per step from the previous pixel position to
            // the next. With 60 samples this gives 25 segments ending near 0.417 of the length.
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
            // The last sample before 3/7 becomes the near end of the gap. The point at exactly
            // 4/7, PrightVertex, is its far end.
            Pright = new PointF((float)dbOffsetX, (float)dbOffsetY);
            IPoint curePoint1 = new PointClass();
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 4.0 / 7.0, true, curePoint1);
            displayTransformation.FromMapPoint(curePoint1, out myX, out myY);
            dbOffsetX = myX;
            dbOffsetY = myY;
            PrightVertex = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
            i = 4.0 / 7.0;
            // Resumes the center line from the 4/7 point. The first pass samples 4/7 itself, so
            // its segment has zero length. The chain stops at the last sample below 1, not at the
            // curve's end point.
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
            // GetVertex takes the gap's two ends as its reference line. pties and pties2 use the
            // near end as base and differ only in the boolean flag; pties1 uses the far end. Each
            // result holds X in [0] and Y in [1].
            double[] pties = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, Pright.X, Pright.Y, pathwidth, true);
            double[] pties2 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, Pright.X, Pright.Y, pathwidth, false);
            double[] pties1 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, PrightVertex.X, PrightVertex.Y, pathwidth, false);
            // The gap ends are turned back into map points so that MapCalculate.GetAngle can
            // measure the direction between them. 90 and 270 are swapped before the angle is used
            // with screen coordinates below.
            IPoint p = displayTransformation.ToMapPoint((int)Pright.X, (int)Pright.Y);
            IPoint p1 = displayTransformation.ToMapPoint((int)PrightVertex.X, (int)PrightVertex.Y);
            double angle = MapCalculate.GetAngle(p, p1);
            if (angle == 90)
                angle = 270;
            else
                if (angle == 270)
                    angle = 90;
            // Places a point at 0.8 of the gap's pixel length from the near end along angle; the
            // sine is subtracted because device Y grows downward. For example, a 50-pixel gap puts
            // it 40 pixels out.
            double dBtemp = Math.Sqrt((Pright.X - PrightVertex.X) * (Pright.X - PrightVertex.X) + (Pright.Y - PrightVertex.Y) * (Pright.Y - PrightVertex.Y)) * 0.8;
            dbOffsetX = Pright.X + dBtemp * Math.Cos(angle * Math.PI / 180);
            dbOffsetY = Pright.Y - dBtemp * Math.Sin(angle * Math.PI / 180);
            double[] pties3 = ScreenCalculate.GetVertex(Pright.X, Pright.Y, PrightVertex.X, PrightVertex.Y, dbOffsetX, dbOffsetY, pathwidth, true);
            endPoint3 = new System.Drawing.PointF((float)pties[0], (float)pties[1]);

            endPoint2 = new System.Drawing.PointF((float)pties2[0], (float)pties2[1]);
            endPoint1 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            // Pright is overwritten here with an offset vertex, so after this line it no longer
            // holds the gap's near end.
            Pright = new System.Drawing.PointF((float)pties3[0], (float)pties3[1]);
            PrightVertex1 = new System.Drawing.PointF((float)myX, (float)myY);
            myPath.StartFigure();
            // One closed figure across the gap: the two near-end offsets, the far-end offset, the
            // 4/7 point itself and the offset taken at 0.8 of the gap.
            myPath.AddLines(new PointF[] { endPoint3, endPoint2, endPoint1, PrightVertex, Pright });
            myPath.CloseFigure();

            GraphPart part = new GraphPart();
            part.GPath = myPath;
            part.GType = enumGraphType.Line;
            graphParts.Add(part);
            GraphPart part1 = new GraphPart();
            part1.GPath = myPath1;
            part1.GType = enumGraphType.Line;
            graphParts.Add(part1);
            pathWidth1 = oldLength * ratio / 100;
            double arrowLength = 0;
            // Arrow sizing depends on oldLength. Under 400, arrowLength is 1 - 12/oldLength with
            // width 4, so 300 gives 0.96. Over 1000, it is 1 - 40/oldLength with width 13, so 2000
            // gives 0.98. In between, it is 0.97 with width oldLength*ratio/100, which is 6 for
            // 600 at ratio 1.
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
            // The arrow part is built by MapCalculate.DrawArrow and added last, after the outline
            // and the center line.
            GraphPart part2 = MapCalculate.DrawArrow(pCurve, displayTransformation, pathWidth1, arrowLength);
            graphParts.Add(part2);
            return graphParts;
        }
    }
}
