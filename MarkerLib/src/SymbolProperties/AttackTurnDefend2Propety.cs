/*
 * Draws a curved marker with two gaps and a side tick. Calculate builds a preview curve from the
 * control points plus the cursor. GetGraphParts turns it into three stroked screen paths: the
 * curve in pieces broken at two gaps, a four-sided figure in each gap, and a short tick rising
 * from the curve's midpoint. Every position is a fixed fraction of the curve length, taken with
 * ICurve.QueryPoint or MapCalculate.QueryPointByGap and converted to screen pixels.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class AttackTurnDefend2Propety : BaseProperty
    {
        /// <summary>
        /// Limits the marker to three control points.
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 3;
            }
        }

        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pColl = this.ControlPoints;
            IPolyline pLine = null;
            IGeometry pGeo = null;
            // One placed point gives a straight preview line to the cursor. With more points,
            // PCToLine joins them with the cursor and Smooth(0) turns the result into curves.
            if (pColl.PointCount == 1)
            {
                IPoint tempPoint = new PointClass();
                tempPoint = pColl.get_Point(0);
                pLine = new PolylineClass();
                pLine.FromPoint = tempPoint;
                pLine.ToPoint = mouseMovePoint;
                pGeo = pLine;
            }
            else
            {
                pLine = MapCalculate.PCToLine(pColl, mouseMovePoint);
                pLine.Smooth(0);
                pGeo = pLine;
            }
            return pGeo;
        }

        /// <summary>
        /// Building from screen coordinates is not supported here, so this returns null.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation pDT = (IDisplayTransformation)trans;
            GraphPartCollections parts = new GraphPartCollections();

            ICurve pCurve = geometry as ICurve;

            GraphicsPath tempPath = new GraphicsPath();
            GraphicsPath middlePath = new GraphicsPath();
            GraphicsPath arrowPath = new GraphicsPath();
            GraphicsPath lastPath = new GraphicsPath();

            IPoint FromPoint = pCurve.FromPoint;
            IPoint ToPoint = pCurve.ToPoint;
            int fromX, fromY;
            pDT.FromMapPoint(FromPoint, out fromX, out fromY);
            int toX, toY;
            pDT.FromMapPoint(ToPoint, out toX, out toY);

            double tempX, tempY;
            // Curve length in display points times 4/3. A curve of 300 points gives 400, which
            // makes pxNum 8 at ratio 1 and gapCount 40, a step of 0.025.
            double length = pDT.ToPoints(pCurve.Length) * 4.0 / 3.0;
            double pxNum = length * ratio / 50;
            double length2 = length * ratio / 100;

            int screenX1, screenY1;
            PointF tempPointF, toPointF, pStart, pEnd, pStart2, pEnd2;
            // Below 10 units of length gapCount is 0 and the step becomes infinite. The first run
            // is then skipped, and the other two each add one sample.
            int gapCount = (int)(length / 10);

            IPoint tempMapPoint = new PointClass();
            lastPath.StartFigure();
            // The first gap spans about 0.387 to 0.433 of the curve. Its two ends and two points
            // offset pxNum*2 to either side of its midpoint form a four-sided figure, 16 pixels
            // out in the example above.
            tempPointF = MapCalculate.QueryPointByGap(pCurve, 0.38666666666666666, pDT);
            toPointF = MapCalculate.QueryPointByGap(pCurve, 0.43333333333333335, pDT);
            //获取梯形的另外两个顶点
            double[] vertex1 = ScreenCalculate.GetVertex(tempPointF.X, tempPointF.Y, toPointF.X, toPointF.Y, (tempPointF.X + toPointF.X) / 2, (tempPointF.Y + toPointF.Y) / 2, pxNum * 2, true);
            double[] vertex2 = ScreenCalculate.GetVertex(tempPointF.X, tempPointF.Y, toPointF.X, toPointF.Y, (tempPointF.X + toPointF.X) / 2, (tempPointF.Y + toPointF.Y) / 2, pxNum * 2, false);
            pStart = new PointF((float)vertex1[0], (float)vertex1[1]);
            pEnd = new PointF((float)vertex2[0], (float)vertex2[1]);
            lastPath.AddLines(new PointF[] { tempPointF, pStart, toPointF, pEnd });
            lastPath.CloseFigure();
            // The second gap, about 0.567 to 0.613, gets the same figure. pStart2 and pEnd2 are
            // kept so the curve pieces can end on its corners.
            pStart2 = MapCalculate.QueryPointByGap(pCurve, 0.5666666666666667, pDT);
            pEnd2 = MapCalculate.QueryPointByGap(pCurve, 0.6133333333333333, pDT);
            vertex1 = ScreenCalculate.GetVertex(pStart2.X, pStart2.Y, pEnd2.X, pEnd2.Y, (pStart2.X + pEnd2.X) / 2, (pStart2.Y + pEnd2.Y) / 2, pxNum * 2, true);
            vertex2 = ScreenCalculate.GetVertex(pStart2.X, pStart2.Y, pEnd2.X, pEnd2.Y, (pStart2.X + pEnd2.X) / 2, (pStart2.Y + pEnd2.Y) / 2, pxNum * 2, false);
            pStart = new PointF((float)vertex1[0], (float)vertex1[1]);
            pEnd = new PointF((float)vertex2[0], (float)vertex2[1]);
            lastPath.StartFigure();
            lastPath.AddLines(new PointF[] { pStart2, pStart, pEnd2, pEnd });
            lastPath.CloseFigure();


            tempX = fromX;
            tempY = fromY;
            // The first run of pieces goes from the start to the last sample at or before the
            // first gap, then a bridge reaches the gap's exact start.
            for (double t = 1 / (double)gapCount; t <= 0.38666666666666666; t += 1 / (double)gapCount)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, tempMapPoint);
                pDT.FromMapPoint(tempMapPoint, out screenX1, out screenY1);
                pStart = new PointF((float)tempX, (float)tempY);
                pEnd = new PointF((float)screenX1, (float)screenY1);
                middlePath.StartFigure();
                middlePath.AddLine(pStart, pEnd);
                middlePath.CloseFigure();
                tempX = screenX1;
                tempY = screenY1;
            }
            pStart = new PointF((float)tempX, (float)tempY);
            middlePath.StartFigure();
            middlePath.AddLine(pStart, tempPointF);
            middlePath.CloseFigure();

            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.43333333333333335, true, tempMapPoint);
            pDT.FromMapPoint(tempMapPoint, out screenX1, out screenY1);
            tempX = screenX1;
            tempY = screenY1;
            toPointF = new PointF((float)tempX, (float)tempY);
            // The middle run starts at the first gap's far end and is bridged onto pStart2, the
            // second gap's start corner.
            for (double t = 0.43333333333333335; t <= 0.5666666666666667; t += 1 / (double)gapCount)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, tempMapPoint);
                pDT.FromMapPoint(tempMapPoint, out screenX1, out screenY1);
                pStart = new PointF((float)tempX, (float)tempY);
                pEnd = new PointF((float)screenX1, (float)screenY1);
                middlePath.StartFigure();
                middlePath.AddLine(pStart, pEnd);
                middlePath.CloseFigure();
                tempX = screenX1;
                tempY = screenY1;
            }
            pStart = new PointF((float)tempX, (float)tempY);
            middlePath.StartFigure();
            middlePath.AddLine(pStart, pStart2);
            middlePath.CloseFigure();

            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.6133333333333333, true, tempMapPoint);
            pDT.FromMapPoint(tempMapPoint, out screenX1, out screenY1);
            tempX = screenX1;
            tempY = screenY1;
            pEnd2 = new PointF((float)tempX, (float)tempY);
            // The last run starts at the second gap's far end. It closes with a piece to the
            // curve's screen end point, so the line always reaches the end whatever the step.
            for (double t = 0.6133333333333333; t <= 1.0; t += 1 / (double)gapCount)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, tempMapPoint);
                pDT.FromMapPoint(tempMapPoint, out screenX1, out screenY1);
                pStart = new PointF((float)tempX, (float)tempY);
                pEnd = new PointF((float)screenX1, (float)screenY1);
                middlePath.StartFigure();
                middlePath.AddLine(pStart, pEnd);
                middlePath.CloseFigure();
                tempX = screenX1;
                tempY = screenY1;
            }
            pStart = new PointF((float)tempX, (float)tempY);
            pEnd = new PointF(toX, toY);
            middlePath.StartFigure();
            middlePath.AddLine(pStart, pEnd);
            middlePath.CloseFigure();

            // This curve midpoint in screen pixels is where the tick starts.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, tempMapPoint);
            pDT.FromMapPoint(tempMapPoint, out screenX1, out screenY1);

            pStart = MapCalculate.QueryPointByGap(pCurve, 0.490, pDT);
            pEnd = MapCalculate.QueryPointByGap(pCurve, 0.510, pDT);
            // The tick's direction comes from samples at 0.49 and 0.51. It extends pxNum*5 to one
            // side, which is 40 pixels in the example.
            vertex1 = ScreenCalculate.GetVertex(pStart.X, pStart.Y, pEnd.X, pEnd.Y, screenX1, screenY1, pxNum * 5, true);

            tempPointF = new PointF((float)screenX1, (float)screenY1);
            toPointF = new PointF((float)vertex1[0], (float)vertex1[1]);

            tempPath.StartFigure();
            tempPath.AddLine(tempPointF, toPointF);
            tempPath.CloseFigure();

            // All three parts are stroked as lines and none is filled.
            GraphPart tempPart = new GraphPart();
            tempPart.GPath = tempPath;
            tempPart.GType = enumGraphType.Line;
            parts.Add(tempPart);

            GraphPart tempPart2 = new GraphPart();
            tempPart2.GPath = middlePath;
            tempPart2.GType = enumGraphType.Line;
            parts.Add(tempPart2);

            GraphPart tempPart3 = new GraphPart();
            tempPart3.GPath = lastPath;
            tempPart3.GType = enumGraphType.Line;
            parts.Add(tempPart3);
            return parts;
        }
    }
}
