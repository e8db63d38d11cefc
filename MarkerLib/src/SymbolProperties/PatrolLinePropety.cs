/*
 * Builds a polyline symbol from two to ten control points and breaks it into screen-space drawing
 * parts. Calculate gives a straight rubber-band segment while one point is fixed, and otherwise
 * the unsmoothed PCToLine polyline through the control points and the mouse point. GetGraphParts
 * works segment by segment in pixels. It adds short ticks at the first and last vertex, draws each
 * segment with a gap around its midpoint, puts three pairs of strokes inside that gap, and adds a
 * tick at every interior vertex. All parts are Line type, and the end and joint ticks share one
 * path.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class PatrolLinePropety : BaseProperty
    {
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
        public PatrolLinePropety()
            : base() { }
        /// <summary>
        /// With one control point the result is a two-vertex polyline to the mouse; any other count
        /// goes through PCToLine.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pColl = this.ControlPoints;
            IPolyline pPl = null;
            IGeometry pGeom = null;
            if (pColl.PointCount == 1)
            {
                IPoint pPoint = new PointClass();
                pPoint = pColl.get_Point(0);
                pPl = new PolylineClass();
                pPl.FromPoint = pPoint;
                pPl.ToPoint = mouseMovePoint;
                pGeom = (IGeometry)pPl;
            }
            else
            {
                pPl = MapCalculate.PCToLine(pColl, mouseMovePoint);
                pGeom = (IGeometry)pPl;
            }
            return (pGeom);
        }
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// geometry must be a polyline that implements ISegmentCollection and has at least one
        /// segment, because get_Segment(0) and the IPolyline casts depend on it. All offsets and
        /// tick lengths are fixed pixel counts.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            int sx, sy, ex, ey, xd, yd, toX, toY;
            IPoint pStartPoint, pEndPoint, toPoint;
            System.Drawing.PointF p1, p2, p3, p4, p5, p6;
            ISegment pSeg;
            IDisplayTransformation pDisTrans = (IDisplayTransformation)trans;
            GraphPartCollections parts = new GraphPartCollections();
            ISegmentCollection pColl = geometry as ISegmentCollection;
            pSeg = pColl.get_Segment(0);
            toPoint = pSeg.ToPoint;

            //line    
            pStartPoint = (geometry as IPolyline).FromPoint;
            pEndPoint = (geometry as IPolyline).ToPoint;
            pDisTrans.FromMapPoint(pStartPoint, out sx, out sy);
            pDisTrans.FromMapPoint(pEndPoint, out ex, out ey);
            pDisTrans.FromMapPoint(toPoint, out toX, out toY);

            // Start tick: GetVertex takes the first segment as base, the start pixel as foot,
            // distance 6 and flag true, and the tick runs from that point to the start.
            double[] pp = ScreenCalculate.GetVertex(sx, sy, toX, toY, sx, sy, 6, true);
            p1 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);
            p2 = new System.Drawing.PointF(sx, sy);
            double[] zz;
            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();
            gPath.StartFigure();
            gPath.AddLine(p1, p2);
            gPath.CloseFigure();

            // The end tick mirrors the start tick, using the last segment from its first vertex to
            // the end pixel, so each tick takes its direction only from its own end segment.
            pSeg = pColl.get_Segment(pColl.SegmentCount - 1);
            pStartPoint = pSeg.FromPoint;
            pDisTrans.FromMapPoint(pStartPoint, out toX, out toY);
            pp = ScreenCalculate.GetVertex(toX, toY, ex, ey, ex, ey, 6, true);
            p1 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);
            p2 = new System.Drawing.PointF(ex, ey);
            gPath.StartFigure();
            gPath.AddLine(p1, p2);
            gPath.CloseFigure();
            GraphPart lineParts = new GraphPart();
            lineParts.GPath = gPath;
            lineParts.GType = enumGraphType.Line;
            // lineParts stays in use: the joint ticks at the end of the method are appended to
            // this same gPath.
            parts.Add(lineParts);

            // hatch is created once outside the loop, so the part added on every pass refers to
            // this one path, which collects the split lines of all segments.
            System.Drawing.Drawing2D.GraphicsPath hatch = new System.Drawing.Drawing2D.GraphicsPath();
            for (int i = 0; i < pColl.SegmentCount; i++)
            {
                pSeg = pColl.get_Segment(i);
                pStartPoint = pSeg.FromPoint;
                pEndPoint = pSeg.ToPoint;
                // The midpoint is averaged in map units before conversion, so (xd, yd) is the
                // pixel of the segment's map midpoint.
                double xx = (pStartPoint.X + pEndPoint.X) / 2;
                double yy = (pStartPoint.Y + pEndPoint.Y) / 2;
                IPoint pPoint = new PointClass();
                pPoint.PutCoords(xx, yy);
                pDisTrans.FromMapPoint(pPoint, out xd, out yd);
                pDisTrans.FromMapPoint(pStartPoint, out sx, out sy);
                pDisTrans.FromMapPoint(pEndPoint, out ex, out ey);

                // angle is in degrees, as the PI/180 factors show. The a points step along (cos,
                // -sin) of angle from the midpoint and the b points step the opposite way, at 20,
                // 16, 8 and 4 pixels.
                double angle = MapCalculate.GetAngle(pStartPoint, pEndPoint);

                double X = pDisTrans.ToPoints(pSeg.Length) * 4 / 3;

                double xx60a = xd + 20 * Math.Cos(angle * Math.PI / 180);
                double yy60a = yd - 20 * Math.Sin(angle * Math.PI / 180);

                double xx60b = xd - 20 * Math.Cos(angle * Math.PI / 180);
                double yy60b = yd + 20 * Math.Sin(angle * Math.PI / 180);

                double xx40a = xd + 16 * Math.Cos(angle * Math.PI / 180);
                double yy40a = yd - 16 * Math.Sin(angle * Math.PI / 180);

                double xx40b = xd - 16 * Math.Cos(angle * Math.PI / 180);
                double yy40b = yd + 16 * Math.Sin(angle * Math.PI / 180);

                double xx20a = xd + 8 * Math.Cos(angle * Math.PI / 180);
                double yy20a = yd - 8 * Math.Sin(angle * Math.PI / 180);


                double xx20b = xd - 8 * Math.Cos(angle * Math.PI / 180);
                double yy20b = yd + 8 * Math.Sin(angle * Math.PI / 180);

                double xx10a = xd + 4 * Math.Cos(angle * Math.PI / 180);
                double yy10a = yd - 4 * Math.Sin(angle * Math.PI / 180);


                double xx10b = xd - 4 * Math.Cos(angle * Math.PI / 180);
                double yy10b = yd + 4 * Math.Sin(angle * Math.PI / 180);

                //起点端第1横线

                p1 = new System.Drawing.PointF(sx, sy);
                // The segment is drawn from its start to the 20-pixel b point, then from the
                // 20-pixel a point to its end, leaving a 40-pixel gap centred on the midpoint.
                // Example: midpoint (100,100) with angle 0 gives gap ends (80,100) and (120,100).
                p2 = new System.Drawing.PointF((float)xx60b, (float)yy60b);
                hatch.StartFigure();
                hatch.AddLine(p1, p2);
                hatch.CloseFigure();

                p1 = new System.Drawing.PointF((float)xx60a, (float)yy60a);
                p2 = new System.Drawing.PointF(ex, ey);
                hatch.StartFigure();
                hatch.AddLine(p1, p2);
                hatch.CloseFigure();

                GraphPart lineParts1 = new GraphPart();
                lineParts1.GPath = hatch;
                lineParts1.GType = enumGraphType.Line;
                parts.Add(lineParts1);

                System.Drawing.Drawing2D.GraphicsPath hatch1 = new System.Drawing.Drawing2D.GraphicsPath();
                GraphPart hatch1Part = new GraphPart();
                //2 3 横线
                pp = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx40a, yy40a, 4, true);
                // Each stroke pair uses two feet. GetVertex gives the flag-true and flag-false
                // points 4 pixels out at each foot, and the strokes join true at the first foot to
                // false at the second, and false at the first to true at the second. The pairs use
                // feet 16a–8a, 4a–4b and 8b–16b, all inside the gap.
                zz = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx40a, yy40a, 4, false);
                double[] pp1 = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx20a, yy20a, 4, true);
                double[] zz1 = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx20a, yy20a, 4, false);

                p1 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);
                p2 = new System.Drawing.PointF((float)zz[0], (float)zz[1]);
                p3 = new System.Drawing.PointF((float)pp1[0], (float)pp1[1]);
                p4 = new System.Drawing.PointF((float)zz1[0], (float)zz1[1]);
                hatch1.StartFigure();
                hatch1.AddLine(p1, p4);
                hatch1.CloseFigure();
                hatch1.StartFigure();
                hatch1.AddLine(p2, p3);
                hatch1.CloseFigure();

                pp = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx10a, yy10a, 4, true);
                zz = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx10a, yy10a, 4, false);
                pp1 = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx10b, yy10b, 4, true);
                zz1 = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx10b, yy10b, 4, false);

                p1 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);
                p2 = new System.Drawing.PointF((float)zz[0], (float)zz[1]);
                p3 = new System.Drawing.PointF((float)pp1[0], (float)pp1[1]);
                p4 = new System.Drawing.PointF((float)zz1[0], (float)zz1[1]);
                hatch1.StartFigure();
                hatch1.AddLine(p1, p4);
                hatch1.CloseFigure();
                hatch1.StartFigure();
                hatch1.AddLine(p2, p3);
                hatch1.CloseFigure();

                pp = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx20b, yy20b, 4, true);
                zz = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx20b, yy20b, 4, false);
                pp1 = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx40b, yy40b, 4, true);
                zz1 = ScreenCalculate.GetVertex(sx, sy, ex, ey, xx40b, yy40b, 4, false);

                p1 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);
                p2 = new System.Drawing.PointF((float)zz[0], (float)zz[1]);
                p3 = new System.Drawing.PointF((float)pp1[0], (float)pp1[1]);
                p4 = new System.Drawing.PointF((float)zz1[0], (float)zz1[1]);
                hatch1.StartFigure();
                hatch1.AddLine(p1, p4);
                hatch1.CloseFigure();
                hatch1.StartFigure();
                hatch1.AddLine(p2, p3);
                hatch1.CloseFigure();
                // hatch1 is new on each pass, so each segment's strokes get a part of their own.
                hatch1Part.GPath = hatch1;
                hatch1Part.GType = enumGraphType.Line;
                parts.Add(hatch1Part);

            }
            // Joint ticks: for each interior vertex, GetVertex takes the chord from segment i's
            // start to segment i+1's end as base and the vertex as foot, giving a 6-pixel tick
            // from the vertex. With a single segment this loop does not run.
            for (int i = 0; i < pColl.SegmentCount - 1; i++)
            {
                pStartPoint = pColl.get_Segment(i).FromPoint;
                pEndPoint = pColl.get_Segment(i + 1).ToPoint;
                toPoint = pColl.get_Segment(i).ToPoint;
                pDisTrans.FromMapPoint(toPoint, out toX, out toY);
                pDisTrans.FromMapPoint(pStartPoint, out sx, out sy);
                pDisTrans.FromMapPoint(pEndPoint, out ex, out ey);

                pp = ScreenCalculate.GetVertex(sx, sy, ex, ey, toX, toY, 6, true);
                p1 = new System.Drawing.PointF(toX, toY);
                p2 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);

                gPath.StartFigure();
                gPath.AddLine(p1, p2);
                gPath.CloseFigure();
                lineParts.GPath = gPath;
                lineParts.GType = enumGraphType.Line;
                parts.Add(lineParts);
            }
            return parts;
        }

    }
}
