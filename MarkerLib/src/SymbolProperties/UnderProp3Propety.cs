/*
 * Defines a line symbol from 2 or 3 control points marked with three pairs of short ticks.
 * Calculate builds the preview polyline from the placed points and the cursor, smoothing it when
 * there are two or more. GetGraphParts converts the curve to device pixels and draws it as a chain
 * of short segments ending exactly at its end point. It then adds tick pairs near the start,
 * around the middle and near the end; the ticks form one Line part and the center line a second
 * part.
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
    public class UnderProp3Propety : BaseProperty
    {
       public override int MaxPointCount
        {
            get { return 3; }
        }
       public override int MinPointCount
        {
            get { return 2; }
        }
        /// <summary>
        /// One control point yields a straight polyline to the cursor. Otherwise
        /// MapCalculate.PCToLine joins the points with the cursor and Smooth(0) converts the result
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
        /// No geometry is produced from a screen point for this symbol; null is returned.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// trans must be an IDisplayTransformation, and geometry must be a curve that also
        /// implements ISegmentCollection; both explicit casts throw otherwise. Every drawn
        /// coordinate is a device pixel from FromMapPoint.
        /// </summary>
        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            //创设GraphParts容器
            GraphPartCollections graphParts = new GraphPartCollections();
            ICurve pCurve = geometry as ICurve;
            ISegmentCollection pSegmentCol = (ISegmentCollection)geometry;
            //准备显示的Path
            System.Drawing.Drawing2D.GraphicsPath myPath = new GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath myPath1 = new GraphicsPath();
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

            //当前角度
            double nowAngle = MapCalculate.GetAngle(pFp, pTp);
            //当前长度
            double nowLength = displayTransformation.ToPoints(pCurve.Length) * 4 / 3;
            //相差长度
            double dbOffsetX, dbOffsetY, dbR;
            PointF pstartright;
            PointF pEndRight;
            PointF PrightVertex;
            PointF PrightVertex1;
            //大小
            double pathwidth = nowLength * ratio / 60;
            if (pathwidth < 5)
                pathwidth = 5;
            // One sample per 2 units of nowLength, so 300 gives 150. Under 4 the count is at most
            // 1, the loop does not run, and the center line becomes a single segment from start to
            // end.
            int number = (int)(nowLength / 2);
            dbOffsetX = originX;
            dbOffsetY = originY;

            // Samples at i/number for i from 1 to number-1. Each step adds a separate two-point
            // figure from the previous pixel position, so 150 samples give 149 segments before the
            // closing one.
            for (int i = 1; i < number; i++)
            {
                dbR = (double)i / number;
                IPoint curePoint = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, dbR, true, curePoint);
                displayTransformation.FromMapPoint(curePoint, out myX, out myY);
                pstartright = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
                pEndRight = new System.Drawing.PointF((float)myX, (float)myY);
                myPath1.StartFigure();
                myPath1.AddLine(pstartright, pEndRight);
                myPath1.CloseFigure();
                dbOffsetX = myX;
                dbOffsetY = myY;
            }
            // The last segment runs from the final sample to the curve's end pixel, so the chain
            // reaches the exact end point.
            pstartright = new System.Drawing.PointF((float)dbOffsetX, (float)dbOffsetY);
            pEndRight = new System.Drawing.PointF((float)targetX, (float)targetY);
            myPath1.StartFigure();
            myPath1.AddLine(pstartright, pEndRight);
            myPath1.CloseFigure();
            double R = 0;
            // Tick spacing as a fraction of length. Strictly between 60 and 400, R is
            // 15/nowLength, so at 300 R is 0.05 and the first tick sits 15 units from the start.
            // Outside that range R is 0.04, which gives 40 units at 1000 and 2 at 50.
            if (nowLength < 400 && nowLength > 60)
            {
                R = 15.0 / nowLength;
            }
            else
            {
                R = 0.04;
            }
            // First tick pair near the start, at R and 1.25*R. With R 0.05 these are 0.05 and
            // 0.0625 of the length, 15 and 18.75 units at nowLength 300.
            IPoint pt = new PointClass();
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, R, true, pt);
            displayTransformation.FromMapPoint(pt, out myX, out myY);
            pstartright = new System.Drawing.PointF((float)myX, (float)myY);
            pt = new PointClass();
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, R * 1.25, true, pt);
            displayTransformation.FromMapPoint(pt, out myX, out myY);
            pEndRight = new System.Drawing.PointF((float)myX, (float)myY);
            // Each tick runs from the curve point to a GetVertex offset at pathwidth, both based
            // on the same short chord between the two sampled points. The start pair uses the flag
            // true.
            double[] pties = ScreenCalculate.GetVertex(pstartright.X, pstartright.Y, pEndRight.X, pEndRight.Y, pstartright.X, pstartright.Y, pathwidth, true);
            double[] pties1 = ScreenCalculate.GetVertex(pstartright.X, pstartright.Y, pEndRight.X, pEndRight.Y, pEndRight.X, pEndRight.Y, pathwidth, true);
            PrightVertex = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            PrightVertex1 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            // Each tick is its own open figure, so the two ticks are not joined.
            myPath.StartFigure();
            myPath.AddLine(PrightVertex, pstartright);
            myPath.StartFigure();
            myPath.AddLine(PrightVertex1, pEndRight);

            // End pair mirrors the start pair at 1 - R and 1 - 1.25*R, with the points taken in
            // reverse order along the curve. It uses the flag false instead of true.
            pt = new PointClass();
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 1 - R, true, pt);
            displayTransformation.FromMapPoint(pt, out myX, out myY);
            pstartright = new System.Drawing.PointF((float)myX, (float)myY);
            pt = new PointClass();
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 1 - R * 1.25, true, pt);
            displayTransformation.FromMapPoint(pt, out myX, out myY);
            pEndRight = new System.Drawing.PointF((float)myX, (float)myY);
            pties = ScreenCalculate.GetVertex(pstartright.X, pstartright.Y, pEndRight.X, pEndRight.Y, pstartright.X, pstartright.Y, pathwidth, false);
            pties1 = ScreenCalculate.GetVertex(pstartright.X, pstartright.Y, pEndRight.X, pEndRight.Y, pEndRight.X, pEndRight.Y, pathwidth, false);
            PrightVertex = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            PrightVertex1 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            myPath.StartFigure();
            myPath.AddLine(PrightVertex, pstartright);
            myPath.StartFigure();
            myPath.AddLine(PrightVertex1, pEndRight);
            // pt is refilled in place by each QueryPoint. Its pixel position must therefore be
            // read by FromMapPoint before the next query.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5 - R / 6, true, pt);
            displayTransformation.FromMapPoint(pt, out myX, out myY);
            // Middle pair at 0.5 - R/6 and 0.5 + R/6. With R 0.05 and nowLength 300 these lie 2.5
            // units either side of the midpoint.
            pstartright = new System.Drawing.PointF((float)myX, (float)myY);
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5 + R / 6, true, pt);
            displayTransformation.FromMapPoint(pt, out myX, out myY);
            pEndRight = new System.Drawing.PointF((float)myX, (float)myY);
            // The middle pair uses the flag true, like the start pair.
            pties = ScreenCalculate.GetVertex(pstartright.X, pstartright.Y, pEndRight.X, pEndRight.Y, pstartright.X, pstartright.Y, pathwidth, true);
            pties1 = ScreenCalculate.GetVertex(pstartright.X, pstartright.Y, pEndRight.X, pEndRight.Y, pEndRight.X, pEndRight.Y, pathwidth, true);
            PrightVertex = new System.Drawing.PointF((float)pties[0], (float)pties[1]);
            PrightVertex1 = new System.Drawing.PointF((float)pties1[0], (float)pties1[1]);
            myPath.StartFigure();
            myPath.AddLine(PrightVertex, pstartright);
            myPath.StartFigure();
            myPath.AddLine(PrightVertex1, pEndRight);

            // The ticks go in first as a Line part, followed by the sampled center line as a
            // second part.
            GraphPart part = new GraphPart();
            part.GPath = myPath;
            part.GType = enumGraphType.Line;
            graphParts.Add(part);

            GraphPart part1 = new GraphPart();
            part1.GPath = myPath1;
            graphParts.Add(part1);
            return graphParts;
        }
    }
}
