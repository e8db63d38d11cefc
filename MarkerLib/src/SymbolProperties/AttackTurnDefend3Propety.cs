/*
 * Builds a line symbol from two or three control points and breaks it into screen-space drawing
 * parts. Calculate turns the control points plus the current mouse point into a map polyline: a
 * straight segment while only one point is fixed, and otherwise the MapCalculate.PCToLine result
 * passed through Smooth(0.0). GetGraphParts samples that curve by length ratio. It draws the body
 * in three runs separated by two markers, near 12/30–13/30 and 17/30–18/30 of the length, and adds
 * one line off the curve's midpoint. Each marker is a small circle, an open four-point outline and
 * a half arc.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class AttackTurnDefend3Propety : BaseProperty
    {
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
        public AttackTurnDefend3Propety()
            : base()
        {

        }
        /// <summary>
        /// The mouse point acts as a trailing rubber-band point. With one control point the result
        /// is a plain two-vertex polyline from that point to the mouse; any other count goes
        /// through PCToLine and Smooth(0.0).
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
                pPl.Smooth(0.0);
                pGeom = (IGeometry)pPl;
            }
            return (pGeom);
        }
        /// <summary>
        /// This symbol builds no geometry from screen coordinates and returns null for every input.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// geometry must implement ICurve and trans must be an IDisplayTransformation. Otherwise
        /// the as-cast yields null and the first FromPoint access throws, or the direct cast throws
        /// InvalidCastException. ratio scales both marker sizes linearly.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation pDisTrans = (IDisplayTransformation)trans;
            GraphPartCollections parts = new GraphPartCollections();
            ICurve pCurve = geometry as ICurve;
            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath hatch1 = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath hatch2 = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath arrow = new System.Drawing.Drawing2D.GraphicsPath();
            IPoint pStartPoint = pCurve.FromPoint;
            IPoint pEndPoint = pCurve.ToPoint;
            int sx, sy;
            pDisTrans.FromMapPoint(pStartPoint, out sx, out sy);
            int ex, ey;
            pDisTrans.FromMapPoint(pEndPoint, out ex, out ey);
            int mx, my;
            // The curve length in map units is converted with ToPoints and multiplied by 4/3;
            // every marker size and the sampling step derive from it. Example: 300 points gives
            // lineWidth 400, so with ratio 1, sizeVertical is 8, sizeHorizontal is 4 and count is
            // 40.
            double lineWidth = (pDisTrans.ToPoints(pCurve.Length) * 4 / 3);
            double sizeVertical = lineWidth * ratio / 50;
            double sizeHorizontal = lineWidth * ratio / 100;

            System.Drawing.PointF p1, p2, p3, p4, p5, p6;
            // count sets how many equal ratio steps cut the body, since delta below is 1/count.
            // When lineWidth is under 10, count is 0 and delta becomes positive infinity, so the
            // first body loop never runs and the other two run once each.
            int count = (int)(lineWidth / 10);

            //Rectangle1
            IPoint pMPoint = new PointClass();
            // p5 and p6 are the screen points QueryPointByGap returns for ratios 12/30 and 13/30,
            // and the first marker sits between them. p5 must keep this value until the first body
            // run ends on it.
            p5 = MapCalculate.QueryPointByGap(pCurve, (double)12 / 30, pDisTrans);
            p6 = MapCalculate.QueryPointByGap(pCurve, (double)13 / 30, pDisTrans);
            arrow.StartFigure();
            // Circle of radius sizeHorizontal centred on the midpoint of p5 and p6.
            arrow.AddEllipse((float)((p5.X + p6.X) / 2 - sizeHorizontal), (float)((p5.Y + p6.Y) / 2 - sizeHorizontal), (float)(sizeHorizontal * 2), (float)(sizeHorizontal * 2));
            arrow.CloseFigure();
            // GetVertex is called on the p5–p6 chord with foot p5, once with sizeVertical and flag
            // true and once with 1.5 times that and flag false. The same pair of calls at foot p6
            // gives p3 and p4.
            double[] pp1 = ScreenCalculate.GetVertex(p5.X, p5.Y, p6.X, p6.Y, p5.X, p5.Y, sizeVertical, true);
            double[] zz1 = ScreenCalculate.GetVertex(p5.X, p5.Y, p6.X, p6.Y, p5.X, p5.Y, sizeVertical * 1.5, false);

            p1 = new System.Drawing.PointF((float)pp1[0], (float)pp1[1]);
            p2 = new System.Drawing.PointF((float)zz1[0], (float)zz1[1]);
            double[] pp2 = ScreenCalculate.GetVertex(p5.X, p5.Y, p6.X, p6.Y, p6.X, p6.Y, sizeVertical, true);
            double[] zz2 = ScreenCalculate.GetVertex(p5.X, p5.Y, p6.X, p6.Y, p6.X, p6.Y, sizeVertical * 1.5, false);
            p3 = new System.Drawing.PointF((float)pp2[0], (float)pp2[1]);
            p4 = new System.Drawing.PointF((float)zz2[0], (float)zz2[1]);

            arrow.StartFigure();
            // Open outline p3, p4, p2, p1: the next StartFigure opens a new figure without closing
            // this one, so no edge joins p1 back to p3. The half arc below uses p1–p3 as its
            // diameter.
            arrow.AddLines(new System.Drawing.PointF[] { p3, p4, p2, p1 });
            // The two flag-true points are turned back into map points because GetAngle takes
            // IPoint; the int casts drop fractional pixels.
            IPoint pStart = pDisTrans.ToMapPoint((int)pp1[0], (int)pp1[1]);
            IPoint pEnd = pDisTrans.ToMapPoint((int)pp2[0], (int)pp2[1]);
            // The AddArc start angle is 180 minus that angle, where a result of 90 becomes 270 and
            // -90 becomes 90; the sweep is always 180 degrees.
            double arcAngle = (180 - MapCalculate.GetAngle(pStart, pEnd));
            if (arcAngle == 90)
                arcAngle = 270;
            else if (arcAngle == -90)
                arcAngle = 90;

            //Arc直径
            double arcDiameter = Math.Sqrt((double)((p1.X - p3.X) * (p1.X - p3.X) + (p1.Y - p3.Y) * (p1.Y - p3.Y)));

            //Arc所在的外切矩形
            float x11 = (p3.X + p1.X) / 2 - (float)arcDiameter / 2;
            // AddArc takes the bounding square's top-left corner, so the square of side
            // arcDiameter is centred on the midpoint of p1 and p3. Example: p1 (100,50) and p3
            // (100,70) give diameter 20 and corner (90,50).
            float y11 = (p3.Y + p1.Y) / 2 - (float)arcDiameter / 2;

            arrow.StartFigure();
            arrow.AddArc(x11, y11, (float)arcDiameter, (float)arcDiameter, (float)arcAngle, 180);
            //Rectangle2

            p3 = MapCalculate.QueryPointByGap(pCurve, (double)17 / 30, pDisTrans);
            // The second marker repeats the first at ratios 17/30 and 18/30. p3 keeps the 17/30
            // point for the end of the second body run; only p1, p2, p4 and p6 are reused below.
            p4 = MapCalculate.QueryPointByGap(pCurve, (double)18 / 30, pDisTrans);
            arrow.StartFigure();
            arrow.AddEllipse((float)((p3.X + p4.X) / 2 - sizeHorizontal), (float)((p3.Y + p4.Y) / 2 - sizeHorizontal), (float)(sizeHorizontal * 2), (float)(sizeHorizontal * 2));
            arrow.CloseFigure();
            pp1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p3.X, p3.Y, sizeVertical, true);
            zz1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p3.X, p3.Y, sizeVertical * 1.5, false);

            p1 = new System.Drawing.PointF((float)pp1[0], (float)pp1[1]);
            p2 = new System.Drawing.PointF((float)zz1[0], (float)zz1[1]);

            pp2 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p4.X, p4.Y, sizeVertical, true);
            zz2 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p4.X, p4.Y, sizeVertical * 1.5, false);

            // p6 takes the role p3 had in the first marker, because p3 is still needed at the end
            // of the second body run.
            p6 = new System.Drawing.PointF((float)pp2[0], (float)pp2[1]);
            p4 = new System.Drawing.PointF((float)zz2[0], (float)zz2[1]);

            arrow.StartFigure();
            arrow.AddLines(new System.Drawing.PointF[] { p6, p4, p2, p1 });
            pStart = pDisTrans.ToMapPoint((int)pp1[0], (int)pp1[1]);
            pEnd = pDisTrans.ToMapPoint((int)pp2[0], (int)pp2[1]);
            arcAngle = (180 - MapCalculate.GetAngle(pStart, pEnd));
            if (arcAngle == 90)
                arcAngle = 270;
            else if (arcAngle == -90)
                arcAngle = 90;
            arcDiameter = Math.Sqrt((double)((p1.X - p6.X) * (p1.X - p6.X) + (p1.Y - p6.Y) * (p1.Y - p6.Y)));
            x11 = (p6.X + p1.X) / 2 - (float)arcDiameter / 2;
            y11 = (p6.Y + p1.Y) / 2 - (float)arcDiameter / 2;
            arrow.StartFigure();
            arrow.AddArc(x11, y11, (float)arcDiameter, (float)arcDiameter, (float)arcAngle, 180);

            // First body run: it starts at the curve's start pixel and links consecutive samples
            // taken every delta of length ratio up to 0.4, each link its own figure. pMPoint
            // serves as the output point for every QueryPoint call.
            double xx1 = sx, yy1 = sy;
            double delta = 1 / (double)count;
            for (double i = delta; i <= 0.4; i = i + delta)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pMPoint);
                pDisTrans.FromMapPoint(pMPoint, out mx, out my);

                p1 = new System.Drawing.PointF((float)xx1, (float)yy1);
                p2 = new System.Drawing.PointF((float)mx, (float)my);
                hatch1.StartFigure();
                hatch1.AddLine(p1, p2);
                hatch1.CloseFigure();
                xx1 = mx;
                yy1 = my;
            }
            // Ends the first run on p5, the 12/30 point, which is 0.4 of the length. The next run
            // resumes at 13/30, so the first marker's stretch stays free of body lines.
            p4 = new System.Drawing.PointF((float)xx1, (float)yy1);
            hatch1.StartFigure();
            hatch1.AddLine(p4, p5);
            hatch1.CloseFigure();

            /////刚开始画第二个矩形
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.43333333333333335, true, pMPoint);
            // The second run starts from the 13/30 sample (0.43333…), steps by delta while i stays
            // at or below 17/30, and then ends on p3.
            pDisTrans.FromMapPoint(pMPoint, out mx, out my);
            xx1 = mx;
            yy1 = my;
            p6 = new System.Drawing.PointF((float)xx1, (float)yy1);
            for (double i = 0.43333333333333335; i <= 17.0 / 30; i = i + delta)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pMPoint);
                pDisTrans.FromMapPoint(pMPoint, out mx, out my);

                p1 = new System.Drawing.PointF((float)xx1, (float)yy1);
                p2 = new System.Drawing.PointF((float)mx, (float)my);
                hatch1.StartFigure();
                hatch1.AddLine(p1, p2);
                hatch1.CloseFigure();
                xx1 = mx;
                yy1 = my;
            }
            p4 = new System.Drawing.PointF((float)xx1, (float)yy1);
            hatch1.StartFigure();
            hatch1.AddLine(p4, p3);
            hatch1.CloseFigure();

            /////刚开始画第三个矩形
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, (double)18 / 30, true, pMPoint);
            // The third run goes from 18/30 through the end of the curve, then adds a last link to
            // the end pixel (ex, ey). That link lets the body reach the end even when the step
            // does not land exactly on 1.
            pDisTrans.FromMapPoint(pMPoint, out mx, out my);
            xx1 = mx;
            yy1 = my;
            p4 = new System.Drawing.PointF((float)xx1, (float)yy1);
            for (double i = (double)18 / 30; i <= 1; i = i + delta)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pMPoint);
                pDisTrans.FromMapPoint(pMPoint, out mx, out my);

                p1 = new System.Drawing.PointF((float)xx1, (float)yy1);
                p2 = new System.Drawing.PointF((float)mx, (float)my);
                hatch1.StartFigure();
                hatch1.AddLine(p1, p2);
                hatch1.CloseFigure();
                xx1 = mx;
                yy1 = my;
            }
            p1 = new System.Drawing.PointF((float)xx1, (float)yy1);
            p2 = new System.Drawing.PointF((float)ex, (float)ey);
            hatch1.StartFigure();
            hatch1.AddLine(p1, p2);
            hatch1.CloseFigure();

            //画带箭头的线
            //先找点
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pMPoint);
            // Midpoint line: its foot is the 0.5 sample, its direction comes from the
            // 49/100–51/100 chord, and its length is sizeVertical*5 through GetVertex with flag
            // true. With sizeVertical 8 that length is 40.
            pDisTrans.FromMapPoint(pMPoint, out mx, out my);
            p3 = MapCalculate.QueryPointByGap(pCurve, (double)49 / 100, pDisTrans);
            p4 = MapCalculate.QueryPointByGap(pCurve, (double)51 / 100, pDisTrans);
            double[] pp = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, mx, my, sizeVertical * 5, true);
            p1 = new System.Drawing.PointF(mx, my);
            p2 = new System.Drawing.PointF((float)pp[0], (float)pp[1]);
            hatch2.StartFigure();
            hatch2.AddLine(p1, p2);
            hatch2.CloseFigure();

            // Parts are added in the order midpoint line, body, markers, each typed Line.
            GraphPart lineParts = new GraphPart();
            lineParts.GPath = hatch2;
            lineParts.GType = enumGraphType.Line;
            parts.Add(lineParts);

            GraphPart hatch1Part = new GraphPart();
            hatch1Part.GPath = hatch1;
            hatch1Part.GType = enumGraphType.Line;
            parts.Add(hatch1Part);

            GraphPart arrowPart = new GraphPart();
            arrowPart.GPath = arrow;
            arrowPart.GType = enumGraphType.Line;
            parts.Add(arrowPart);

            return parts;
        }
    }
}
