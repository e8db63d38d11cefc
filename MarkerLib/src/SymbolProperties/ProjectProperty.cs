/*
 * Defines a line symbol property that builds a smoothed polyline from 2 to 30 control points and
 * turns it into screen-space drawing paths. Calculate gives the preview geometry while points are
 * being placed. GetGraphParts, the three-argument overload that CustomLineSymbol.Draw tries first,
 * converts that curve to pixels through the display transformation. It returns three parts: a Line
 * path holding a four-sided frame and three inner strokes at the curve's start, a path tracing the
 * curve as short separate segments, and the part from MapCalculate.DrawArrow.
 */
namespace MarkerLib.SymbolProperties 
{
    #region Using
    using System;
    using System.Drawing;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geometry;
    using MarkerLib.Classes;
    #endregion

    [Serializable]
    public class ProjectProperty : BaseProperty
    {
        public ProjectProperty()
            : base()
        {
        }

        #region 重写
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

        /// <summary>
        /// With one control point the preview is a straight line from it to the mouse. With any
        /// other count, MapCalculate.PCToLine builds a polyline from the points and the mouse
        /// position, which is then passed through Smooth(0.0).
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection ptCollection = this.ControlPoints;
            IPolyline polyline = null;
            IGeometry geometry = null;
            if (ptCollection.PointCount == 1)
            {
                IPoint iPt = new PointClass();
                iPt = ptCollection.get_Point(0);
                polyline = new PolylineClass();
                polyline.FromPoint = iPt;
                polyline.ToPoint = mouseMovePoint;
                geometry = polyline;
            }
            else
            {
                polyline = MapCalculate.PCToLine(ptCollection, mouseMovePoint);
                polyline.Smooth(0.0);
                geometry = polyline;
            }
            return geometry;
        }

        /// <summary>
        /// Building from screen coordinates is not supported; callers always get null.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation DisplayTrans = (IDisplayTransformation)trans;
            GraphPartCollections GraphParts = new GraphPartCollections();
            ICurve Curve = geometry as ICurve;

            System.Drawing.Drawing2D.GraphicsPath pPathLine = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath pPathArrow = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath pPathShadow = new System.Drawing.Drawing2D.GraphicsPath();

            IPoint pPointStart = Curve.FromPoint;
            IPoint pPointEnd = Curve.ToPoint;
            int intSX, intSY;
            DisplayTrans.FromMapPoint(pPointStart, out intSX, out intSY);
            int intDX, intDY;
            DisplayTrans.FromMapPoint(pPointEnd, out intDX, out intDY);

            int epX, epY;
            // ToPoints gives the curve length in points, and ×4/3 converts points to pixels at 96
            // DPI. Example: 150 points become 200 px, so siz below is 20.
            double dblLength = DisplayTrans.ToPoints(Curve.Length) * 4.0 / 3.0;

            double sx, sy;

            System.Drawing.Point pPoint, pPoint1, pPoint2;
            System.Drawing.Point pPointTemp = new System.Drawing.Point();
            System.Drawing.Point pPointTemp2 = new System.Drawing.Point();

            // With ratio 1 and a 200 px curve, dblDisBody is 2, the value passed to DrawArrow at
            // the end.
            double dblDisHead = dblLength * ratio / 70;
            if (dblDisHead < 4) dblDisHead = 4;
            double dblDisBody = dblLength * ratio / 100;
            if (dblDisBody < 2) dblDisHead = 2;
            // Number of stroke segments, one per 10 px of length. A curve shorter than 10 px gives
            // siz = 0, so the loop runs once with i = 0.
            int siz = (int)(dblLength / 10);

            IPoint pPointQuery = new PointClass();
            // Screen point 1/33 of the way along the curve. It serves only as the direction and
            // size reference near the start for the frame.
            Curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / 33.0, true, pPointQuery);
            DisplayTrans.FromMapPoint(pPointQuery, out epX, out epY);
            pPoint = new System.Drawing.Point(epX, epY);
            sx = intSX;
            sy = intSY;
            // Samples the curve at k/siz as a fraction of its length. Each span from the previous
            // screen point is added as its own closed figure, so the spans are not joined into one
            // line. With siz = 20 this adds 21 figures; the first, at k = 0, runs from the start
            // point to itself.
            for (int k = 0; k <= siz; k++)
            {
                double i = siz > 0 ? (double)k / siz : 0;
                IPoint pPointCurve = new PointClass();
                Curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPointCurve);
                DisplayTrans.FromMapPoint(pPointCurve, out epX, out epY);
                pPointTemp = new System.Drawing.Point((int)sx, (int)sy);
                pPointTemp2 = new System.Drawing.Point(epX, epY);
                pPathArrow.StartFigure();
                pPathArrow.AddLine(pPointTemp, pPointTemp2);
                pPathArrow.CloseFigure();
                sx = epX;
                sy = epY;
            }

            IPoint pPointNear = DisplayTrans.ToMapPoint(pPoint.X, pPoint.Y);
            System.Drawing.Point pPointBegin = new System.Drawing.Point(intSX, intSY);
            // Pixel distance from the start to the 1/33 point, clamped to 20..40; this sets the
            // frame size. On a 200 px curve the distance is about 6 px and becomes 20.
            double dblSides = Math.Sqrt((double)((pPoint.X - intSX) * (pPoint.X - intSX) + (pPoint.Y - intSY) * (pPoint.Y - intSY)));
            if (dblSides < 20) dblSides = 20;
            else if (dblSides > 40) dblSides = 40;
            // Only pPointTemp2 from this call is used afterwards, as the anchor of the frame's far
            // side; pPointTemp is overwritten below.
            MarkerLib.Classes.ArrowCommonClass.CalLinePerpenPoints(pPointBegin, pPoint, -dblSides, 0.0, ref pPointTemp, ref pPointTemp2, true);
            // Angle in map space from the start to the near point; the trigonometry below treats
            // it as degrees.
            double dblAngle = MapCalculate.GetAngle(pPointStart, pPointNear);

            // Each pair of calls differs only in the flag. The pair about the start and the pair
            // about pPointTemp2 give the frame's four corners. The five-point list ends on its
            // first corner, so the outline closes without CloseFigure.
            double[] dblPoints = ScreenCalculate.GetVertex(intSX, intSY
                , pPointTemp2.X, pPointTemp2.Y, intSX, intSY
                , dblSides / 2, true);
            double[] dblPoints1 = ScreenCalculate.GetVertex(intSX, intSY
                , pPointTemp2.X, pPointTemp2.Y, intSX, intSY
                , dblSides / 2, false);

            pPointTemp = new System.Drawing.Point((int)dblPoints[0], (int)dblPoints[1]);
            pPoint = new System.Drawing.Point((int)dblPoints1[0], (int)dblPoints1[1]);

            double[] dblPoints2 = ScreenCalculate.GetVertex(intSX, intSY
                , pPointTemp2.X, pPointTemp2.Y, pPointTemp2.X, pPointTemp2.Y
                , dblSides / 2, true);
            double[] dblPoints3 = ScreenCalculate.GetVertex(intSX, intSY
                , pPointTemp2.X, pPointTemp2.Y, pPointTemp2.X, pPointTemp2.Y
                , dblSides / 2, false);

            pPoint2 = new System.Drawing.Point((int)dblPoints2[0], (int)dblPoints2[1]);
            pPoint1 = new System.Drawing.Point((int)dblPoints3[0], (int)dblPoints3[1]);

            pPathLine.StartFigure();
            pPathLine.AddLines(new System.Drawing.Point[] { pPoint2, pPointTemp, pPoint, pPoint1, pPoint2 });

            // Screen y grows downward, so the sine term is subtracted to step along dblAngle. With
            // dblSides 20, the two points are taken 16 and 4 px from pPointTemp2 and passed
            // through GetVertex with distance 4 (0.2 × 20).
            sx = pPointTemp2.X + dblSides * 0.8 * Math.Cos(dblAngle * Math.PI / 180);
            sy = pPointTemp2.Y - dblSides * 0.8 * Math.Sin(dblAngle * Math.PI / 180);
            pPointTemp = new System.Drawing.Point((int)sx, (int)sy);
            dblPoints = ScreenCalculate.GetVertex(intSX, intSY, pPointTemp2.X, pPointTemp2.Y
                , pPointTemp.X, pPointTemp.Y
                , dblSides * 0.2, false);

            pPointTemp = new System.Drawing.Point((int)dblPoints[0], (int)dblPoints[1]);

            sx = pPointTemp2.X + dblSides * 0.2 * Math.Cos(dblAngle * Math.PI / 180);
            sy = pPointTemp2.Y - dblSides * 0.2 * Math.Sin(dblAngle * Math.PI / 180);
            pPoint = new System.Drawing.Point((int)sx, (int)sy);
            dblPoints = ScreenCalculate.GetVertex(intSX, intSY, pPointTemp2.X, pPointTemp2.Y
                , pPoint.X, pPoint.Y
                , dblSides * 0.2, false);

            pPoint = new System.Drawing.Point((int)dblPoints[0], (int)dblPoints[1]);

            // First inner stroke; its midpoint is kept in pPoint2 for the joining stroke.
            pPathLine.StartFigure();
            pPathLine.AddLine(pPointTemp, pPoint);
            pPoint2 = new System.Drawing.Point((pPointTemp.X + pPoint.X) / 2
                , (pPointTemp.Y + pPoint.Y) / 2);

            // Repeats the step above at 0.7 and 0.3 of dblSides with the flag flipped. The
            // midpoint of this second stroke is then joined to pPoint2.
            sx = pPointTemp2.X + dblSides * 0.7 * Math.Cos(dblAngle * Math.PI / 180);
            sy = pPointTemp2.Y - dblSides * 0.7 * Math.Sin(dblAngle * Math.PI / 180);
            pPointTemp = new System.Drawing.Point((int)sx, (int)sy);
            dblPoints = ScreenCalculate.GetVertex(intSX, intSY, pPointTemp2.X, pPointTemp2.Y
                , pPointTemp.X, pPointTemp.Y
                , dblSides * 0.2, true);

            pPointTemp = new System.Drawing.Point((int)dblPoints[0], (int)dblPoints[1]);

            sx = pPointTemp2.X + dblSides * 0.3 * Math.Cos(dblAngle * Math.PI / 180);
            sy = pPointTemp2.Y - dblSides * 0.3 * Math.Sin(dblAngle * Math.PI / 180);
            pPoint = new System.Drawing.Point((int)sx, (int)sy);
            dblPoints = ScreenCalculate.GetVertex(intSX, intSY, pPointTemp2.X, pPointTemp2.Y
                , pPoint.X, pPoint.Y
                , dblSides * 0.2, true);

            pPoint = new System.Drawing.Point((int)dblPoints[0], (int)dblPoints[1]);

            pPathLine.StartFigure();
            pPathLine.AddLine(pPointTemp, pPoint);
            pPointTemp = new System.Drawing.Point((pPointTemp.X + pPoint.X) / 2
                , (pPointTemp.Y + pPoint.Y) / 2);

            pPathLine.StartFigure();
            pPathLine.AddLine(pPointTemp, pPoint2);

            // The frame and strokes form the Line part. The segment path follows, and DrawArrow's
            // part, built from dblDisBody and 0.97, comes last.
            GraphPart grPart = new GraphPart();
            grPart.GPath = pPathLine;
            grPart.GType = enumGraphType.Line;
            GraphParts.Add(grPart);

            GraphPart grPart2 = new GraphPart();
            grPart2.GPath = pPathArrow;
            GraphParts.Add(grPart2);

            GraphPart grPart3;
            grPart3 = MapCalculate.DrawArrow(Curve, DisplayTrans, dblDisBody, 0.97);
            GraphParts.Add(grPart3);
            return GraphParts;
        }
        #endregion
    }
}
