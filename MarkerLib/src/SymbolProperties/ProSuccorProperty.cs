/*
 * Defines a line symbol placed with two to thirty control points. While the user is drawing it
 * previews a straight or smoothed line to the cursor. At render time GetGraphParts works in screen
 * pixels: it samples the curve into chords, builds a boxed marker from the curve's start and the
 * point 1/33 along it, and adds an arrow part from MapCalculate.DrawArrow whose width and position
 * depend on the on-screen length.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Drawing;
using System.Drawing.Drawing2D;
using MarkerLib;
using MarkerLib.Classes;
using Point = System.Drawing.Point;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class ProSuccorProperty : BaseProperty
    {
       /// <summary>
       /// Together with MinPointCount this allows two to thirty control points.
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
        /// <summary>
        /// One placed point gives a straight segment to the cursor; more give a line from PCToLine
        /// through the points and the cursor, smoothed by Smooth(0.0).
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection ipCollection = this.ControlPoints;
            IPolyline pLine = null;
            IGeometry pReGeay = null;
            if (ipCollection.PointCount == 1)
            {
                IPoint pFromPoint = new PointClass();//创建起始点并设置
                pFromPoint = ipCollection.get_Point(0);

                pLine = new PolylineClass();
                pLine.FromPoint = pFromPoint;
                pLine.ToPoint = mouseMovePoint;
                pReGeay = pLine;
            }
            else
            {
                pLine = MapCalculate.PCToLine(ipCollection, mouseMovePoint);//生成辅助线
                pLine.Smooth(0.0);
                pReGeay = pLine;
            }



            return pReGeay;
        }
        /// <summary>
        /// Returns null for every input.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }



        /// <summary>
        /// trans must be an IDisplayTransformation or the cast throws, and geometry must be an
        /// ICurve or curve is null and reading FromPoint fails.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            GraphPartCollections collection = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath gp1 = new GraphicsPath();
            GraphicsPath gp2 = new GraphicsPath();
            GraphicsPath gp3 = new GraphicsPath();
            //绘制地物线
            IPoint fromPoint = curve.FromPoint;
            IPoint toPoint = curve.ToPoint;
            int fromX, fromY, toX, toY;
            displayTransformation.FromMapPoint(fromPoint, out fromX, out fromY);
            displayTransformation.FromMapPoint(toPoint, out toX, out toY);
         
            int x, y;
            // ToPoints yields printer's points, and × 4/3 turns them into pixels at 96 dpi;
            // lineDivde then gives roughly one sample per 10 pixels, e.g. length 500 gives 50
            // samples after the start.
            double length = displayTransformation.ToPoints(curve.Length) * 4.0 / 3.0;
            double halfLineWidth = length * ratio / 70; if (halfLineWidth < 4) halfLineWidth = 4;
            double smallCircleRadius = length * ratio / 100; if (halfLineWidth < 2) halfLineWidth = 2;
            // If length is below 10 this is zero, and the loop runs only once.
            int lineDivde = (int)(length / 10);
            ESRI.ArcGIS.Geometry.IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
            //小黑线
           
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0/33.0, true, pPoint);
            displayTransformation.FromMapPoint(pPoint, out x, out y);
            Point startPt = new Point(x, y);
            double aa=x, bb=y ;
            Point tempStartPoint = new Point();
            Point tempEndPoint = new Point();
            for (int k = 0; k <= lineDivde; k++)
            {
                // Dividing the integer k by lineDivde makes the last sample exactly 1.0, the curve
                // end, with no step error building up.
                double ratio10 = lineDivde > 0 ? (double)k / lineDivde : 0;
                ESRI.ArcGIS.Geometry.IPoint tempPoint = new ESRI.ArcGIS.Geometry.PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, ratio10, true, tempPoint);
                displayTransformation.FromMapPoint(tempPoint, out x, out y);

                tempStartPoint = new Point((int)aa, (int)bb);
                tempEndPoint = new Point(x, y);


                gp2.StartFigure(); gp2.AddLine(tempStartPoint, tempEndPoint); gp2.CloseFigure();
                aa = x; bb = y;

            }

            //终点黑点
            IPoint tempPoint2 = displayTransformation.ToMapPoint(startPt.X, startPt.Y);

            Point endPt = new Point(fromX, fromY);
           

            // realDist is the pixel distance from the start to the 1/33 point, clamped to 20..40;
            // a 600-pixel curve gives about 18, which is raised to 20.
            double realDist = Math.Sqrt((startPt.X - fromX) * (startPt.X - fromX) + 
                (startPt.Y - fromY) * ( startPt.Y - fromY));
            if (realDist < 20)
            {
                realDist = 20;
            }
            else if (realDist > 40)
            { realDist = 40; }
           
            // Only tempEndPoint is used below, as the far end of the marker's axis from the start
            // point; the -realDist offset decides where it lands.
            ArrowCommonClass.CalLinePerpenPoints(endPt,
                startPt, -realDist, 0, ref tempStartPoint, 
                ref tempEndPoint, true); 
           
            double angle = MapCalculate.GetAngle(fromPoint, tempPoint2);

            // Vertices realDist / 2 to each side of both axis ends form a rectangle, and
            // aroundPoint2 is listed again at the end so the outline closes.
            double[] point1 = ScreenCalculate.GetVertex(fromX, fromY, tempEndPoint.X,
                tempEndPoint.Y, fromX, fromY, realDist / 2, true);//1，任意点左右方向
            double[] point2 = ScreenCalculate.GetVertex(fromX, fromY, tempEndPoint.X, 
                tempEndPoint.Y, fromX, fromY, realDist / 2, false);//2，任意点左右方向

            Point aroundPoint1, aroundPoint2, aroundPoint3, aroundPoint4;
            aroundPoint1 = new Point((int)point1[0], (int)point1[1]);
            aroundPoint4 = new Point((int)point2[0], (int)point2[1]);


            double[] point5 = ScreenCalculate.GetVertex(fromX, fromY, tempEndPoint.X, tempEndPoint.Y,
                tempEndPoint.X, tempEndPoint.Y, realDist / 2, true);//1，任意点左右方向
            double[] point6 = ScreenCalculate.GetVertex(fromX, fromY, tempEndPoint.X, tempEndPoint.Y,
                tempEndPoint.X, tempEndPoint.Y, realDist / 2, false);//2，任意点左右方向


            aroundPoint2 = new Point((int)point5[0], (int)point5[1]);
            aroundPoint3 = new Point((int)point6[0], (int)point6[1]);
            gp1.StartFigure(); gp1.AddLines(new Point[] { aroundPoint2
                ,aroundPoint1,aroundPoint4, aroundPoint3 ,aroundPoint2}); //生成面
          

            // Two axis points lie along angle from the start, at 0.8 and 0.2 of realDist. angle is
            // GetAngle from the map start point to the 1/33 point.
            double xTemp, yTemp;
            xTemp = fromX - realDist * 0.8 * Math.Cos(angle / 180 * Math.PI);
            yTemp = fromY + realDist * 0.8 * Math.Sin(angle / 180 * Math.PI);
            aroundPoint1 = new Point((int)xTemp, (int)yTemp);

            xTemp = fromX - realDist * 0.2 * Math.Cos(angle / 180 * Math.PI);
            yTemp = fromY + realDist * 0.2 * Math.Sin(angle / 180 * Math.PI);
            aroundPoint4 = new Point((int)xTemp, (int)yTemp);
            #region
            // The other two points sit 0.3 × realDist to either side of the axis midpoint. Listed
            // 1, 2, 4, 3, the four points alternate between axis and side, so they form a
            // diamond-like figure around the axis.
            aroundPoint2 = new Point((tempEndPoint.X + fromX) / 2, (tempEndPoint.Y + fromY) / 2);
            point5 = ScreenCalculate.GetVertex(fromX, fromY, tempEndPoint.X, tempEndPoint.Y,
                aroundPoint2.X, aroundPoint2.Y, realDist *0.3, false);//1，任意点左右方向
            point6 = ScreenCalculate.GetVertex(fromX, fromY, tempEndPoint.X, tempEndPoint.Y,
                aroundPoint2.X, aroundPoint2.Y, realDist * 0.3, true);//2，任意点左右方向
            aroundPoint2 = new Point((int)point5[0], (int)point5[1]);
            aroundPoint3 = new Point((int)point6[0], (int)point6[1]);
            gp1.StartFigure(); gp1.AddLines(new Point[] { aroundPoint1
                ,aroundPoint2,aroundPoint4, aroundPoint3 }); //生成面
            gp1.CloseFigure();
            #endregion


            // The marker is returned as outlines, while part2, the stroke, leaves GType at its
            // default.
            GraphPart part1 = new GraphPart();
            part1.GPath = gp1;
            part1.GType = enumGraphType.Line;
            collection.Add(part1);

            GraphPart part2 = new GraphPart();
            part2.GPath = gp2;
            collection.Add(part2);


            // Arrow width and val step with length. Under 400: width 4 and val = 1 − 12/length
            // (300 → 0.96), leaving 12 length units past val. Over 1000: width 13 and val = 1 −
            // 40/length (2000 → 0.98). Otherwise the width scales as length × ratio / 100 (600 at
            // ratio 1 → 6) and val is 0.97.
            halfLineWidth = length * ratio / 100;
            double val = 0;
            if (length < 400)
            {
                val =1-12 / length ;
                halfLineWidth = 4;
            }
            else if (length > 1000)
            {
                val =1- 40 / length ;
                halfLineWidth = 13;
            }
            else
            {
                val = 0.97;
            }
            GraphPart part3 = MapCalculate.DrawArrow(curve ,displayTransformation , halfLineWidth ,val );

            collection.Add(part3);

            return collection;
        }
    }
}
