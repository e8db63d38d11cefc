/*
 * Produces a polyline from the control points plus the mouse and decorates it at the midpoint of
 * its length. At that point the line is broken around a circle, a bar crosses the circle, a small
 * filled marker sits inside it, and the text "2" is placed beside it. Calculate builds the
 * map-space polyline, and GetGraphParts converts it to screen space segment by segment, splitting
 * only the segment that holds the midpoint. Any exception while drawing makes GetGraphParts return
 * null.
 */
namespace MarkerLib.SymbolProperties
{
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Point = System.Drawing.Point;

    [Serializable]
    public class CommunicateLinePropety : BaseProperty
    {
        /// <summary>
        /// One control point gives a straight preview from that point to the mouse. Otherwise
        /// PCToLine joins the points and the mouse without smoothing, so GetGraphParts can treat
        /// each segment as a straight line.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection controlPoints = this.ControlPoints;
            IPolyline geometry = null;
            IGeometry result = null;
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
            result = geometry;
            return result;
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
            GraphPartCollections parts;
            
            try
            {
                IPoint fromPoint;
                IPoint toPoint;
                int fromX;
                int fromY;
                int toX;
                int toY;
                int midX;
                int midY;
                PointF aheadPoint;
                PointF behindPoint;
                ISegment segment;
                IDisplayTransformation transformation = (IDisplayTransformation)trans;
                parts = new GraphPartCollections();
                ISegmentCollection points = (ISegmentCollection)geometry;
                IPolyline line = geometry as IPolyline;
                // The circle radius is a sixtieth of screenLength times ratio; a screenLength of
                // 600 with ratio 1 gives a radius of 10.
                double screenLength = transformation.ToPoints(line.Length) * 1.3333333333333333;
                double radius = (screenLength * ratio) / 60.0;
                double midRatio = 0.5;
                IPoint midPoint = new PointClass();
                // QueryPoint with asRatio true finds the point at half the total length, and its
                // screen position midX/midY becomes the circle centre.
                line.QueryPoint(esriSegmentExtension.esriNoExtension, midRatio, true, midPoint);
                transformation.FromMapPoint(midPoint, out midX, out midY);
                // Segment lengths are summed until the total reaches half the line length, and
                // that index becomes midSegment. For example, segments of 3, 5 and 2 (total 10)
                // reach 5 at index 1. The default of the last segment still selects a segment if
                // rounding never reaches half.
                int midSegment = points.SegmentCount - 1;
                double walked = 0.0;
                for (int k = 0; k < points.SegmentCount; k++)
                {
                    walked += points.get_Segment(k).Length;
                    if (walked >= line.Length * midRatio)
                    {
                        midSegment = k;
                        break;
                    }
                }
                fromPoint = (geometry as IPolyline).FromPoint;
                toPoint = (geometry as IPolyline).ToPoint;
                transformation.FromMapPoint(fromPoint, out fromX, out fromY);
                transformation.FromMapPoint(toPoint, out toX, out toY);
                GraphicsPath linePath = new GraphicsPath();
                GraphicsPath circlePath = new GraphicsPath();
                GraphicsPath fillPath = new GraphicsPath();
                // The midpoint decoration is drawn only on the segment that contains the
                // midpoint; other segments are drawn plain.
                for (int i = 0; i < points.SegmentCount; i++)
                {
                    segment = points.get_Segment(i);
                    fromPoint = segment.FromPoint;
                    toPoint = segment.ToPoint;
                    transformation.FromMapPoint(fromPoint, out fromX, out fromY);
                    transformation.FromMapPoint(toPoint, out toX, out toY);
                    // A vertical segment divides by zero here; in double arithmetic this yields
                    // infinity or NaN rather than throwing.
                    double slope = ((double)(toY - fromY)) / ((double)(toX - fromX));
                    if (i == midSegment)
                    {
                        // GetAngle gives the segment direction in degrees, and y is subtracted
                        // because screen y grows downward. The two halves of the line stop 1.05
                        // radius on either side of the centre, leaving a small space around the
                        // circle.
                        double angle = MapCalculate.GetAngle(fromPoint, toPoint);
                        double aheadX = midX + ((radius * 1.05) * Math.Cos((angle * 3.1415926535897931) / 180.0));
                        double aheadY = midY - ((radius * 1.05) * Math.Sin((angle * 3.1415926535897931) / 180.0));
                        double behindX = midX - ((radius * 1.05) * Math.Cos((angle * 3.1415926535897931) / 180.0));
                        double behindY = midY + ((radius * 1.05) * Math.Sin((angle * 3.1415926535897931) / 180.0));
                        aheadPoint = new PointF((float)aheadX, (float)aheadY);
                        behindPoint = new PointF((float)behindX, (float)behindY);
                        PointF segmentStart = new PointF((float)fromX, (float)fromY);
                        PointF segmentEnd = new PointF((float)toX, (float)toY);
                        linePath.StartFigure();
                        linePath.AddLine(segmentStart, behindPoint);
                        linePath.CloseFigure();
                        linePath.StartFigure();
                        linePath.AddLine(aheadPoint, segmentEnd);
                        linePath.CloseFigure();
                        circlePath.StartFigure();
                        // A 360-degree sweep in the radius-sized bounding box draws the full
                        // circle centred on midX/midY.
                        circlePath.AddArc((float)(midX - radius), (float)(midY - radius), (float)(radius * 2.0), (float)(radius * 2.0), 0f, 360f);
                        circlePath.CloseFigure();
                        // The label anchor starts 1.3 radius ahead of the centre along the segment
                        // and is passed to GetVertex with an offset of 8 to place the text.
                        aheadX = midX + ((radius * 1.3) * Math.Cos((angle * 3.1415926535897931) / 180.0));
                        aheadY = midY - ((radius * 1.3) * Math.Sin((angle * 3.1415926535897931) / 180.0));
                        double[] labelVertex = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)toX, (double)toY, aheadX, aheadY, 8.0, true);
                        GraphPart labelPart = new GraphPart();
                        labelPart.Location = new Point((int)labelVertex[0], (int)labelVertex[1]);
                        labelPart.GType = enumGraphType.Text;
                        labelPart.Text = "2";
                        parts.Add(labelPart);
                        // The bar runs from 0.95 radius ahead of the centre to 0.95 behind it,
                        // along the segment direction and just inside the circle.
                        aheadX = midX + ((radius * 0.95) * Math.Cos((angle * 3.1415926535897931) / 180.0));
                        aheadY = midY - ((radius * 0.95) * Math.Sin((angle * 3.1415926535897931) / 180.0));
                        behindX = midX - ((radius * 0.95) * Math.Cos((angle * 3.1415926535897931) / 180.0));
                        behindY = midY + ((radius * 0.95) * Math.Sin((angle * 3.1415926535897931) / 180.0));
                        aheadPoint = new PointF((float)aheadX, (float)aheadY);
                        behindPoint = new PointF((float)behindX, (float)behindY);
                        linePath.StartFigure();
                        linePath.AddLine(aheadPoint, behindPoint);
                        linePath.CloseFigure();
                        // The filled marker joins two points offset radius/5 around the centre
                        // (computed from the end point toward the centre), a tip radius/4 ahead,
                        // and the point 0.95 radius ahead.
                        double[] leftVertex = ScreenCalculate.GetVertex((double)toX, (double)toY, (double)midX, (double)midY, (double)midX, (double)midY, radius / 5.0, true);
                        double[] rightVertex = ScreenCalculate.GetVertex((double)toX, (double)toY, (double)midX, (double)midY, (double)midX, (double)midY, radius / 5.0, false);
                        PointF leftPoint = new PointF((float)leftVertex[0], (float)leftVertex[1]);
                        PointF rightPoint = new PointF((float)rightVertex[0], (float)rightVertex[1]);
                        aheadX = midX + ((radius / 4.0) * Math.Cos((angle * 3.1415926535897931) / 180.0));
                        aheadY = midY - ((radius / 4.0) * Math.Sin((angle * 3.1415926535897931) / 180.0));
                        PointF tipPoint = new PointF((float)aheadX, (float)aheadY);
                        fillPath.StartFigure();
                        fillPath.AddPolygon(new PointF[] { leftPoint, tipPoint, rightPoint, aheadPoint });
                        fillPath.CloseFigure();
                    }
                    else
                    {
                        // Segments other than midSegment are drawn end to end unchanged, so
                        // circlePath and fillPath receive figures only from midSegment.
                        PointF segmentStart = new PointF((float)fromX, (float)fromY);
                        PointF segmentEnd = new PointF((float)toX, (float)toY);
                        linePath.StartFigure();
                        linePath.AddLine(segmentStart, segmentEnd);
                        linePath.CloseFigure();
                    }
                    GraphPart linePart = new GraphPart();
                    linePart.GPath = linePath;
                    linePart.GType = enumGraphType.Line;
                    parts.Add(linePart);
                    GraphPart circlePart = new GraphPart();
                    circlePart.GPath = circlePath;
                    circlePart.GType = enumGraphType.Line;
                    parts.Add(circlePart);
                    GraphPart fillPart = new GraphPart();
                    fillPart.GPath = fillPath;
                    fillPart.GType = enumGraphType.Fill;
                    parts.Add(fillPart);
                }
            }
            catch
            {
                // A geometry that is not a segment collection or a polyline throws on the cast or
                // on line.Length. It ends here with parts set to null, so callers must handle a
                // null collection.
                parts = null;
            }
            return parts;
        }
        /// <summary>
        /// The symbol takes from 2 to 10 control points.
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 10;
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
