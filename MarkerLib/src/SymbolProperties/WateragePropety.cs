/*
 * Defines a line symbol property for 2 to 10 control points. Its preview geometry is built as in
 * ProjectProperty, but its drawing leaves a gap in the middle of the curve. GetGraphParts traces
 * the curve as short separate segments from the start to just before 3/7 and from 4/7 to the end.
 * It fills the gap with two quadrilaterals that share a middle edge and two cubic Béziers spanning
 * the gap. It returns the gap shapes and the segment path, both typed Line, plus the part from
 * MapCalculate.DrawArrow.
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
    public class WateragePropety : BaseProperty
    {
        public WateragePropety()
            : base()
        {
        }

        #region 重写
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

        /// <summary>
        /// One control point gives a straight preview to the mouse. Otherwise PCToLine joins the
        /// points and the mouse position, and the result is smoothed.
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
            // Pixel length at 96 DPI from the length in points. Example: 200 px and ratio 1 give
            // dblDisHead 4 (200 / 50) and siz 20, a step of 0.05 along the curve.
            double dblLength = DisplayTrans.ToPoints(Curve.Length) * 4.0 / 3.0;

            double dblDisHead = dblLength * ratio / 50;
            if (dblDisHead < 4) dblDisHead = 4;
            double dblDisBody = dblLength * ratio / 80;
            if (dblDisBody < 2) dblDisHead = 2;

            double spX, spY,xt,yt;
            double epX1, epY1;
            // Unlike ProjectProperty, siz includes ratio. When siz is 0, 1.0 / siz is infinity, so
            // the first loop below does not run and the second runs once.
            int siz = (int)(dblLength * ratio / 10);

            spX = intSX;
            spY = intSY;

            IPoint pPointTemp = new PointClass();
            // Starts at 1/siz, so the first span runs from the start point to the first sample,
            // and stops before 3/7. With a step of 0.05 the samples go up to 0.40, which leaves
            // epPoint1 at about 40% of the curve.
            for (double i = 1.0 / siz; i < 3.0/7.0; i += 1.0 / siz)
            {
                Curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPointTemp);

                DisplayTrans.FromMapPoint(pPointTemp, out epX, out epY);
                pPathArrow.StartFigure();
                pPathArrow.AddLine((int)spX, (int)spY, epX, epY);
                pPathArrow.CloseFigure();
                spX = epX;
                spY = epY;
            }

            PointF epPoint1 = new PointF((float)spX, (float)spY);

            // Resumes at 4/7; spPoint1 is the far edge of the gap. The next loop samples 4/7 again
            // on its first pass, so its first span has zero length.
            Curve.QueryPoint(esriSegmentExtension.esriNoExtension, 4.0 / 7.0, true, pPointTemp);
            DisplayTrans.FromMapPoint(pPointTemp, out epX, out epY);
            spX = epX;
            spY = epY;
            PointF spPoint1=new PointF((float)spX,(float)spY);
            for (double i = 4.0 / 7.0; i < 1; i += 1.0 / siz)
            {
                Curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPointTemp);
                DisplayTrans.FromMapPoint(pPointTemp, out epX, out epY);
                pPathArrow.StartFigure();
                pPathArrow.AddLine((int)spX, (int)spY, epX, epY);
                pPathArrow.CloseFigure();
                spX = epX;
                spY = epY;
            }

            // Pixel width of the gap; the shapes below are scaled from it.
            double dblDis = Math.Sqrt((spPoint1.Y - epPoint1.Y) * (spPoint1.Y - epPoint1.Y) + (spPoint1.X - epPoint1.X) * (spPoint1.X - epPoint1.X));
            IPoint pPoint = DisplayTrans.ToMapPoint((int)epPoint1.X, (int)epPoint1.Y);
            IPoint pPoint1 = DisplayTrans.ToMapPoint((int)spPoint1.X, (int)spPoint1.Y);
            double dblAngle = MapCalculate.GetAngle(pPoint, pPoint1);
            // An angle of exactly 90 or 270 is swapped for the opposite one before use; every
            // other angle passes through unchanged.
            if (dblAngle == 90)
            {
                dblAngle = 270;
            }
            else if (dblAngle == 270)
            {
                dblAngle = 90;
            }
            // Points at 20% and 80% across the gap along dblAngle; screen y grows downward, so the
            // sine is subtracted. With a 30 px gap they lie 6 and 24 px from epPoint1.
            spX = epPoint1.X + dblDis * 0.2 * Math.Cos(dblAngle * Math.PI / 180);
            spY = epPoint1.Y - dblDis * 0.2 * Math.Sin(dblAngle * Math.PI / 180);
            xt = epPoint1.X + dblDis * 0.8 * Math.Cos(dblAngle * Math.PI / 180);
            yt = epPoint1.Y - dblDis * 0.8 * Math.Sin(dblAngle * Math.PI / 180);

            double[] dblPoints = ScreenCalculate.GetVertex(spX, spY, xt, yt, spX, spY
                , dblDisHead, true);
            double[] dblPoints1 = ScreenCalculate.GetVertex(spX, spY, xt, yt, spX, spY
                , dblDisHead, false);
            double[] dblPoints2 = ScreenCalculate.GetVertex(spX, spY, xt, yt, xt, yt
                , dblDisHead, true);
            double[] dblPoints3 = ScreenCalculate.GetVertex(spX, spY, xt, yt, xt, yt
                , dblDisHead, false);

            // The gap midpoint. Its GetVertex pair and the pair at the 20% point make the first
            // closed quadrilateral. The same midpoint pair with the 80% pair makes the second, so
            // the two share an edge.
            epX1 = epPoint1.X + dblDis * 0.5 * Math.Cos(dblAngle * Math.PI / 180);
            epY1 = epPoint1.Y - dblDis * 0.5 * Math.Sin(dblAngle * Math.PI / 180);
            double[] dblPoints4 = ScreenCalculate.GetVertex(spX, spY, xt, yt, epX1, epY1
                , dblDisHead, true);
            double[] dblPoints5 = ScreenCalculate.GetVertex(spX, spY, xt, yt, epX1, epY1
                , dblDisHead, false);

            PointF pPoint2 = new System.Drawing.PointF((float)dblPoints[0]
                , (float)dblPoints[1]);
            PointF pPoint3 = new System.Drawing.PointF((float)dblPoints1[0]
                , (float)dblPoints1[1]);
            PointF pPoint4 = new System.Drawing.PointF((float)dblPoints4[0]
                , (float)dblPoints4[1]);
            PointF pPoint5 = new System.Drawing.PointF((float)dblPoints5[0]
                , (float)dblPoints5[1]);

            pPathLine.StartFigure();
            pPathLine.AddLines(new PointF[] { pPoint2, pPoint3,pPoint5,pPoint4});
            pPathLine.CloseFigure();

            pPoint2 = new System.Drawing.PointF((float)dblPoints2[0]
                , (float)dblPoints2[1]);

            pPoint3 = new System.Drawing.PointF((float)dblPoints3[0]
                , (float)dblPoints3[1]);

            pPathLine.StartFigure();
            pPathLine.AddLines(new PointF[] { pPoint2, pPoint3, pPoint5, pPoint4 });
            pPathLine.CloseFigure();
            // A larger distance with no minimum is used for the Bézier control points: 200 px at
            // ratio 1 gives 10.
            dblDisHead = dblLength * ratio / 20;

            dblPoints = ScreenCalculate.GetVertex(spX, spY, xt, yt, spX, spY
                , dblDisHead, true);
            dblPoints1 = ScreenCalculate.GetVertex(spX, spY, xt, yt, spX, spY
                , dblDisHead, false);
            dblPoints2 = ScreenCalculate.GetVertex(spX, spY, xt, yt, xt, yt
                , dblDisHead, true);
            dblPoints3 = ScreenCalculate.GetVertex(spX, spY, xt, yt, xt, yt
                , dblDisHead, false);

            pPoint2 = new System.Drawing.PointF((float)dblPoints[0]
                , (float)dblPoints[1]);

            pPoint3 = new System.Drawing.PointF((float)dblPoints1[0]
                , (float)dblPoints1[1]);

            pPoint4 = new System.Drawing.PointF((float)dblPoints2[0]
                , (float)dblPoints2[1]);

            pPoint5 = new System.Drawing.PointF((float)dblPoints3[0]
                , (float)dblPoints3[1]);

            // Two cubic Béziers run from epPoint1 to spPoint1, one through the flag-true control
            // points and one through the flag-false ones.
            pPathLine.StartFigure();
            pPathLine.AddBezier(epPoint1, pPoint2, pPoint4, spPoint1);
            pPathLine.StartFigure();
            pPathLine.AddBezier(epPoint1, pPoint3, pPoint5, spPoint1);

            // Gap shapes first, then the segment path, then DrawArrow's part.
            GraphPart grPart = new GraphPart();
            grPart.GPath = pPathLine;
            grPart.GType = enumGraphType.Line;
            GraphParts.Add(grPart);

            GraphPart grPart2 = new GraphPart();
            grPart2.GPath = pPathArrow;
            grPart2.GType = enumGraphType.Line;
            GraphParts.Add(grPart2);

            dblDisBody = dblLength * ratio / 80;
            GraphPart grPart3;
            grPart3 = MapCalculate.DrawArrow(Curve, DisplayTrans, dblDisBody, 0.97);
            GraphParts.Add(grPart3);
            return GraphParts;
        }
        #endregion
    }
}
