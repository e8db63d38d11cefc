/*
 * Draws a curved marker line on the map. Calculate turns the control points plus the cursor into a
 * smoothed polyline. GetGraphParts converts that curve into screen-space GDI+ paths: the curve
 * drawn in short pieces with a gap near its middle, a gun-shaped figure placed in that gap, and an
 * end arrow from MapCalculate.DrawArrow. Map and screen points are converted both ways through the
 * IDisplayTransformation that the caller passes in as the ITransformation.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using System.Drawing;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class AntiaircraftForcesPropety : BaseProperty
    {
        /// <summary>
        /// Limits the marker to 30 control points.
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 30;
            }
        }

        /// <summary>
        /// A curve needs at least two control points.
        /// </summary>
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
            // While only the first point is placed, the preview is a straight line to the cursor.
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
                // With two or more points, PCToLine joins them with the cursor, and Smooth(0)
                // turns the result into curves.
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
            // The cast throws if trans is not an IDisplayTransformation.
            IDisplayTransformation pDT = (ESRI.ArcGIS.Display.IDisplayTransformation)trans;
            GraphPartCollections parts = new GraphPartCollections();

            ICurve pCurve = geometry as ICurve;

            GraphicsPath tempPath = new GraphicsPath();
            GraphicsPath middlePath = new GraphicsPath();
            GraphicsPath arrowPath = new GraphicsPath();

            IPoint FromPoint = pCurve.FromPoint;
            IPoint ToPoint = pCurve.ToPoint;
            int fromX, fromY;
            pDT.FromMapPoint(FromPoint, out fromX, out fromY);
            int toX, toY;
            pDT.FromMapPoint(ToPoint, out toX, out toY);

            // Curve length in display points, scaled by 4/3; it sets the sample count and the
            // arrow size. A curve of 300 points gives a length of 400.
            double length = pDT.ToPoints(pCurve.Length) * 4.0 / 3.0;
            double pxNum = length * ratio / 80;

            if (pxNum < 4)
                pxNum = 4;

            double length2 = length * ratio / 80;

            if (length2 < 2.0)
                pxNum = 2.0;

            // One sample is taken per 10 units of length, so length 400 gives 40 samples, a step
            // of 0.025 along the curve. Below 10 units gapCount is 0, the step becomes infinite,
            // and the loops add at most one piece.
            int gapCount = (int)(length / 10);

            int screenX2, screenY2;
            PointF tempPointF2, toPointF2;

            int screenX1, screenY1;
            PointF tempPointF, toPointF;
            PointF pStart, pEnd;

            double x1 = fromX * 1.0, y1 = fromY * 1.0;
            double gapPerCount = 1.0 / gapCount;

            IPoint tempPoint2;
            // Draws the curve from its start up to about 0.46 of its length. Each piece is a
            // separate figure running from the previous sample to the next.
            for (double t = gapPerCount; t <= 0.46153846153846156; t += 1 / (double)gapCount)
            {
                tempPoint2 = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, tempPoint2);
                pDT.FromMapPoint(tempPoint2, out screenX2, out screenY2);
                tempPointF = new PointF((float)x1, (float)y1);
                toPointF = new PointF((float)screenX2, (float)screenY2);
                middlePath.StartFigure();
                middlePath.AddLine(tempPointF, toPointF);
                middlePath.CloseFigure();
                x1 = screenX2;
                y1 = screenY2;
            }
            // The last sample before the gap becomes the gun's base point.
            tempPointF = new PointF((float)x1, (float)y1);

            IPoint tempPoint = new PointClass();
            // The sample at about 0.545 of the curve lies past the gap and fixes the far end used
            // for the gun's length.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5454545454545454, true, tempPoint);
            pDT.FromMapPoint(tempPoint, out screenX1, out screenY1);

            x1 = screenX1;
            y1 = screenY1;
            tempPointF2 = new PointF((float)x1, (float)y1);

            // Draws the curve after the gap with the same step. Because t stays below 1, the exact
            // end point is not added here.
            for (double t = 0.5384615384615384; t < 1.0; t += 1 / (double)gapCount)
            {
                tempPoint2 = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, tempPoint2);
                pDT.FromMapPoint(tempPoint2, out screenX2, out screenY2);
                pStart = new PointF((float)x1, (float)y1);
                pEnd = new PointF((float)screenX2, (float)screenY2);
                middlePath.StartFigure();
                middlePath.AddLine(pStart, pEnd);
                middlePath.CloseFigure();
                x1 = screenX2;
                y1 = screenY2;
            }
            //画炮口
            //画炮头
            IPoint tempMapPoint = pDT.ToMapPoint((int)tempPointF.X, (int)tempPointF.Y);
            IPoint tempMapPoint2 = pDT.ToMapPoint((int)tempPointF2.X, (int)tempPointF2.Y);

            double backAngle = MapCalculate.GetAngle(tempMapPoint, tempMapPoint2);

            // Only exactly 90 and 270 are swapped. Other angles pass unchanged into the screen
            // formulas below, which subtract the sine term from Y.
            if (backAngle == 90)
            {
                backAngle = 270;
            }
            else if (backAngle == 270)
            {
                backAngle = 90;
            }

            // height is the gap's screen length, and each gun feature sits at a fraction of it
            // along backAngle from the base. A 50-pixel gap puts the tip at 45 and the back point
            // at 5.
            double height = Math.Sqrt((tempPointF2.X - tempPointF.X) * (tempPointF2.X - tempPointF.X) + (tempPointF2.Y - tempPointF.Y) * (tempPointF2.Y - tempPointF.Y));
            double nX, nY;
            //炮头顶点
            nX = tempPointF.X + height * 0.9 * Math.Cos(backAngle * Math.PI / 180);
            nY = tempPointF.Y - height * 0.9 * Math.Sin(backAngle * Math.PI / 180);
            PointF tempPointF3 = new PointF((float)nX, (float)nY);
            //炮头底点
            nX = tempPointF.X + height * 0.1 * Math.Cos(backAngle * Math.PI / 180);
            nY = tempPointF.Y - height * 0.1 * Math.Sin(backAngle * Math.PI / 180);
            PointF tempPointF4 = new PointF((float)nX, (float)nY);

            // The true and false calls give the two ends of a cross bar at the back point, each
            // offset by height*0.1.
            double[] vertex1 = ScreenCalculate.GetVertex(tempPointF.X, tempPointF.Y, tempPointF2.X, tempPointF2.Y, tempPointF4.X, tempPointF4.Y, height * 0.1, true);
            double[] vertex2 = ScreenCalculate.GetVertex(tempPointF.X, tempPointF.Y, tempPointF2.X, tempPointF2.Y, tempPointF4.X, tempPointF4.Y, height * 0.1, false);
            tempPointF = new PointF((float)vertex1[0], (float)vertex1[1]);
            tempPointF2 = new PointF((float)vertex2[0], (float)vertex2[1]);

            tempPath.StartFigure();
            tempPath.AddLine(tempPointF, tempPointF2);
            tempPath.CloseFigure();
            //乘以角度计算x,y
            x1 = tempPointF4.X + height * 0.2 * Math.Cos(backAngle * Math.PI / 180);
            y1 = tempPointF4.Y - height * 0.2 * Math.Sin(backAngle * Math.PI / 180);
            // Points beside the 0.2 position are joined through the 0.3 axis point into an open
            // three-point bracket.
            vertex1 = ScreenCalculate.GetVertex((double)x1, (double)y1, tempPointF4.X, tempPointF4.Y, (double)x1, (double)y1, height * 0.1, true);
            vertex2 = ScreenCalculate.GetVertex((double)x1, (double)y1, tempPointF4.X, tempPointF4.Y, (double)x1, (double)y1, height * 0.1, false);
            tempPointF = new PointF((float)vertex1[0], (float)vertex1[1]);
            tempPointF2 = new PointF((float)vertex2[0], (float)vertex2[1]);
            x1 = tempPointF4.X + height * 0.3 * Math.Cos(backAngle * Math.PI / 180);
            y1 = tempPointF4.Y - height * 0.3 * Math.Sin(backAngle * Math.PI / 180);

            pStart = new PointF((float)x1, (float)y1);

            tempPath.StartFigure();
            tempPath.AddLines(new PointF[] { tempPointF2, pStart, tempPointF });

            // Cross points at 0.3 and 0.6 are paired into two side rails. CloseFigure already
            // starts a new figure, so the second rail needs no StartFigure.
            vertex1 = ScreenCalculate.GetVertex(x1, y1, tempPointF4.X, tempPointF4.Y, (double)x1, (double)y1, height * 0.1, true);
            vertex2 = ScreenCalculate.GetVertex(x1, y1, tempPointF4.X, tempPointF4.Y, (double)x1, (double)y1, height * 0.1, false);
            pStart = new PointF((float)vertex1[0], (float)vertex1[1]);
            pEnd = new PointF((float)vertex2[0], (float)vertex2[1]);
            x1 = tempPointF4.X + height * 0.6 * Math.Cos(backAngle * Math.PI / 180);
            y1 = tempPointF4.Y - height * 0.6 * Math.Sin(backAngle * Math.PI / 180);
            vertex1 = ScreenCalculate.GetVertex(x1, y1, tempPointF4.X, tempPointF4.Y, (double)x1, (double)y1, height * 0.1, true);
            vertex2 = ScreenCalculate.GetVertex(x1, y1, tempPointF4.X, tempPointF4.Y, (double)x1, (double)y1, height * 0.1, false);
            tempPointF = new PointF((float)vertex1[0], (float)vertex1[1]);
            tempPointF2 = new PointF((float)vertex2[0], (float)vertex2[1]);
            tempPath.StartFigure();
            tempPath.AddLine(tempPointF, pStart);
            tempPath.CloseFigure();
            tempPath.AddLine(pEnd, tempPointF2);
            tempPath.StartFigure();
            // The centre axis runs from the 0.1 back point to the 0.9 tip.
            tempPath.AddLine(tempPointF4, tempPointF3);
            tempPath.CloseFigure();

            x1 = tempPointF4.X + height * 0.65 * Math.Cos(backAngle * Math.PI / 180);
            y1 = tempPointF4.Y - height * 0.65 * Math.Sin(backAngle * Math.PI / 180);
            // Points beside the 0.65 position, offset by height*0.05, form a four-point polygon
            // with the tip and the 0.7 axis point.
            vertex1 = ScreenCalculate.GetVertex(tempPointF4.X, tempPointF4.Y, tempPointF3.X, tempPointF3.Y, x1, y1, height * 0.05, true);
            vertex2 = ScreenCalculate.GetVertex(tempPointF4.X, tempPointF4.Y, tempPointF3.X, tempPointF3.Y, x1, y1, height * 0.05, false);
            tempPointF = new PointF((float)vertex1[0], (float)vertex1[1]);
            tempPointF2 = new PointF((float)vertex2[0], (float)vertex2[1]);
            x1 = tempPointF4.X + height * 0.7 * Math.Cos(backAngle * Math.PI / 180);
            y1 = tempPointF4.Y - height * 0.7 * Math.Sin(backAngle * Math.PI / 180);

            pStart = new PointF((float)x1, (float)y1);
            arrowPath.StartFigure();
            arrowPath.AddPolygon(new PointF[] { tempPointF, tempPointF3, tempPointF2, pStart });
            arrowPath.CloseFigure();


            // The gun outline and the curve are stroked as lines, while the head path is marked as
            // a fill.
            GraphPart tempPart = new GraphPart();
            tempPart.GPath = tempPath;
            tempPart.GType = enumGraphType.Line;
            parts.Add(tempPart);

            GraphPart tempPart2 = new GraphPart();
            tempPart2.GPath = middlePath;
            tempPart2.GType = enumGraphType.Line;
            parts.Add(tempPart2);

            GraphPart tempPart3 = new GraphPart();
            tempPart3.GPath = arrowPath;
            tempPart3.GType = enumGraphType.Fill;
            parts.Add(tempPart3);

            //箭头
            //计算箭头的长度
            length2 = length * ratio / 100;

            double within = 0;

            // Arrow size and start fraction depend on length. Length 300 gives within 0.96 and
            // size 4, and length 2000 gives within 0.98 and size 13. In between, within is 0.97
            // and size is length*ratio/100, e.g. 5 for length 500 at ratio 1.
            if (length < 400)
            {
                within = 1 - 12 / length;
                length2 = 4;
            }
            else if (length > 1000)
            {
                within = 1 - 40 / length;
                length2 = 13;
            }
            else
            {
                within = 0.97;
            }
            GraphPart arrowPart = MapCalculate.DrawArrow(pCurve, pDT, length2, within);
            parts.Add(arrowPart);

            return parts;
        }
    }
}
