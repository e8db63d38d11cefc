/*
 * Builds a line symbol from the user's control points plus the current mouse position, and draws
 * it with a small mark near the middle and an arrowhead at the end. Calculate produces the
 * map-space polyline. GetGraphParts takes that geometry and a display transformation and turns it
 * into screen-space GraphicsPath parts. Those parts are the line with a gap around its middle, the
 * mark drawn inside that gap, and an arrow from MapCalculate.DrawArrow, added to the collection in
 * that order.
 */
namespace MarkerLib.SymbolProperties
{
    using MarkerLib;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Point = System.Drawing.Point;

    [Serializable]
    public class AirMobilePropety : BaseProperty
    {
        /// <summary>
        /// With a single control point the result is a straight two-vertex preview from that point
        /// to the mouse. With more points, MapCalculate.PCToLine joins them with the mouse point,
        /// and Smooth(0.0) converts the polyline into a smooth curve before it is returned.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection controlPoints = this.ControlPoints;
            IPolyline geometry = null;
            if (controlPoints.PointCount == 1)
            {
                IPoint fromPoint = new PointClass();
                fromPoint = controlPoints.get_Point(0);
                geometry = new PolylineClass();
                geometry.FromPoint = fromPoint;
                geometry.ToPoint = mouseMovePoint;
                return geometry;
            }
            geometry = MapCalculate.PCToLine(controlPoints, mouseMovePoint);
            geometry.Smooth(0.0);
            return geometry;
        }

        /// <summary>
        /// This symbol builds no geometry from screen coordinates, so callers always receive null
        /// here.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation transformation = (IDisplayTransformation)trans;
            GraphPartCollections parts = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath symbolPath = new GraphicsPath();
            GraphicsPath linePath = new GraphicsPath();
            IPoint fromPoint = curve.FromPoint;
            int fromX;
            int fromY;
            transformation.FromMapPoint(fromPoint, out fromX, out fromY);
            int pointX;
            int pointY;
            int baseX;
            int baseY;
            double screenLength = transformation.ToPoints(curve.Length) * 4.0 / 3.0;
            // One step is taken per 10 units of screenLength: a screenLength of 300 gives 30
            // steps, so t advances by 1/30 of the curve each time. Below 10, stepCount is 0 and
            // 1.0/stepCount is infinity, so the first loop never runs and the second draws only
            // one zero-length chord.
            int stepCount = (int)(screenLength / 10.0);
            double currentX = fromX;
            double currentY = fromY;
            // QueryPoint is called with asRatio true, so t is a fraction of the curve length. Each
            // chord is added as its own figure, and this loop stops at about 0.46 of the curve.
            for (double t = 1.0 / stepCount; t <= 0.46153846153846156; t += 1.0 / stepCount)
            {
                IPoint point = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, point);
                transformation.FromMapPoint(point, out pointX, out pointY);
                linePath.StartFigure();
                linePath.AddLine(new PointF((float)currentX, (float)currentY), new PointF((float)pointX, (float)pointY));
                linePath.CloseFigure();
                currentX = pointX;
                currentY = pointY;
            }
            // Drawing resumes at about 0.54, which leaves an empty gap between roughly 0.46 and
            // 0.54 for the mark. currentX/currentY are reset here so that no chord is drawn across
            // the gap.
            IPoint resumePoint = new PointClass();
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5384615384615384, true, resumePoint);
            transformation.FromMapPoint(resumePoint, out pointX, out pointY);
            currentX = pointX;
            currentY = pointY;
            // The loop ends before t reaches 1.0, so the last stretch up to the curve's end point
            // is not added to linePath.
            for (double t = 0.5384615384615384; t < 1.0; t += 1.0 / stepCount)
            {
                IPoint point = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, t, true, point);
                transformation.FromMapPoint(point, out pointX, out pointY);
                linePath.StartFigure();
                linePath.AddLine(new PointF((float)currentX, (float)currentY), new PointF((float)pointX, (float)pointY));
                linePath.CloseFigure();
                currentX = pointX;
                currentY = pointY;
            }
            // The mark is laid out between two points just inside the gap, at ratios of about
            // 0.465 (baseMark) and 0.535 (endMark). Their screen distance becomes gap, and every
            // size in the mark is a fraction of gap, so the mark grows and shrinks with the line.
            IPoint markPoint = new PointClass();
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5346153846153846, true, markPoint);
            transformation.FromMapPoint(markPoint, out pointX, out pointY);
            PointF endMark = new PointF((float)pointX, (float)pointY);
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.4653846153846154, true, markPoint);
            transformation.FromMapPoint(markPoint, out baseX, out baseY);
            PointF baseMark = new PointF((float)baseX, (float)baseY);
            // The two screen points are converted back to map points, so MapCalculate.GetAngle is
            // computed in map coordinates. The result is in degrees, as the later multiplication
            // by π/180 shows.
            IPoint baseMapPoint = transformation.ToMapPoint((int)baseMark.X, (int)baseMark.Y);
            IPoint endMapPoint = transformation.ToMapPoint((int)endMark.X, (int)endMark.Y);
            double angle = MapCalculate.GetAngle(baseMapPoint, endMapPoint);
            if (angle == 90.0)
            {
                angle = 270.0;
            }
            else if (angle == 270.0)
            {
                angle = 90.0;
            }
            double gap = Math.Sqrt((double)(((baseMark.X - endMark.X) * (baseMark.X - endMark.X)) + ((baseMark.Y - endMark.Y) * (baseMark.Y - endMark.Y))));
            double[] rightVertex = ScreenCalculate.GetVertex((double)baseX, (double)baseY, (double)pointX, (double)pointY, (double)baseX, (double)baseY, gap * 0.2, false);
            PointF tailRight = new PointF((float)rightVertex[0], (float)rightVertex[1]);
            // Points along the mark's axis are baseMark plus a fraction of gap in the direction of
            // angle, and y is subtracted because screen y grows downward. For example, angle 0 and
            // gap 50 put stemPoint 10 pixels to the right of baseMark.
            currentX = baseMark.X + gap * 0.2 * Math.Cos(angle * 3.1415926535897931 / 180.0);
            currentY = baseMark.Y - gap * 0.2 * Math.Sin(angle * 3.1415926535897931 / 180.0);
            PointF stemPoint = new PointF((float)currentX, (float)currentY);
            // GetVertex is called with an offset of 0.2 × gap around stemPoint, and its boolean
            // chooses between the two results used as left and right. The first figure is the bar
            // joining those two points.
            double[] leftVertex = ScreenCalculate.GetVertex(currentX, currentY, (double)pointX, (double)pointY, currentX, currentY, gap * 0.2, true);
            rightVertex = ScreenCalculate.GetVertex(currentX, currentY, (double)pointX, (double)pointY, currentX, currentY, gap * 0.2, false);
            symbolPath.StartFigure();
            symbolPath.AddLine(new PointF((float)leftVertex[0], (float)leftVertex[1]), new PointF((float)rightVertex[0], (float)rightVertex[1]));
            leftVertex = ScreenCalculate.GetVertex(currentX, currentY, (double)pointX, (double)pointY, currentX, currentY, gap * 0.2, true);
            PointF stemLeft = new PointF((float)leftVertex[0], (float)leftVertex[1]);
            symbolPath.StartFigure();
            // The second figure is an open polyline running from tailRight through stemPoint to
            // baseMark and out to stemLeft.
            symbolPath.AddLines(new PointF[] { tailRight, stemPoint, baseMark, stemLeft });
            // A wider pair of points at 0.4 of gap (offset 0.3 × gap) and a tip at 0.75 of gap
            // form a chevron. The stem then runs from stemPoint to 0.95 of gap, stopping just
            // short of endMark.
            currentX = baseMark.X + gap * 0.4 * Math.Cos(angle * 3.1415926535897931 / 180.0);
            currentY = baseMark.Y - gap * 0.4 * Math.Sin(angle * 3.1415926535897931 / 180.0);
            leftVertex = ScreenCalculate.GetVertex(currentX, currentY, (double)pointX, (double)pointY, currentX, currentY, gap * 0.3, true);
            rightVertex = ScreenCalculate.GetVertex(currentX, currentY, (double)pointX, (double)pointY, currentX, currentY, gap * 0.3, false);
            PointF wingLeft = new PointF((float)leftVertex[0], (float)leftVertex[1]);
            PointF wingRight = new PointF((float)rightVertex[0], (float)rightVertex[1]);
            currentX = baseMark.X + gap * 0.75 * Math.Cos(angle * 3.1415926535897931 / 180.0);
            currentY = baseMark.Y - gap * 0.75 * Math.Sin(angle * 3.1415926535897931 / 180.0);
            PointF wingTip = new PointF((float)currentX, (float)currentY);
            symbolPath.StartFigure();
            symbolPath.AddLines(new PointF[] { wingRight, wingTip, wingLeft });
            currentX = baseMark.X + gap * 0.95 * Math.Cos(angle * 3.1415926535897931 / 180.0);
            currentY = baseMark.Y - gap * 0.95 * Math.Sin(angle * 3.1415926535897931 / 180.0);
            PointF stemEnd = new PointF((float)currentX, (float)currentY);
            symbolPath.StartFigure();
            symbolPath.AddLine(stemPoint, stemEnd);
            symbolPath.CloseFigure();
            GraphPart symbolPart = new GraphPart();
            symbolPart.GPath = symbolPath;
            symbolPart.GType = enumGraphType.Line;
            parts.Add(symbolPart);
            GraphPart linePart = new GraphPart();
            linePart.GPath = linePath;
            linePart.GType = enumGraphType.Line;
            parts.Add(linePart);
            // Arrow size and placement depend on screenLength. Below 400, the size is fixed at 4
            // and the arrow sits 12 units before the end, so 300 gives a ratio of 0.96. Above
            // 1000, the size is 13 and the arrow sits 40 units back, so 2000 gives 0.98. In
            // between, the size is screenLength × ratio / 100 and the ratio is fixed at 0.97.
            double arrowSize = screenLength * ratio / 100.0;
            double arrowRatio = 0.0;
            if (screenLength < 400.0)
            {
                arrowRatio = 1.0 - (12.0 / screenLength);
                arrowSize = 4.0;
            }
            else if (screenLength > 1000.0)
            {
                arrowRatio = 1.0 - (40.0 / screenLength);
                arrowSize = 13.0;
            }
            else
            {
                arrowRatio = 0.97;
            }
            GraphPart arrowPart = MapCalculate.DrawArrow(curve, transformation, arrowSize, arrowRatio);
            parts.Add(arrowPart);
            return parts;
        }

        /// <summary>
        /// The symbol takes from 2 to 30 control points.
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 30;
            }
        }

        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }
    }
}
