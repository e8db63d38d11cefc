/*
 * Defines a plotting symbol drawn along a curve through two or three control points. While the
 * user is drawing it previews a straight or smoothed line to the cursor; at render time it turns
 * the finished curve into GDI+ paths in screen pixels. The main stroke is broken by two gaps, each
 * bridged by a small circle, a quadrilateral and a half-circle arc, and a tick at the midpoint
 * carries a filled four-point head. All sizes scale with the curve's on-screen length and the
 * caller's ratio, and the result is three outline paths and one fill path.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Drawing;
using System.Drawing.Drawing2D;
using MarkerLib;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class MusketryPropety : BaseProperty
    {
       

        /// <summary>
        /// Together with MinPointCount this declares two to three control points.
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
        /// <summary>
        /// Preview while drawing: one placed point gives a straight segment to the cursor; with
        /// more, MapCalculate.PCToLine builds a line through the points and the cursor, and
        /// Smooth(0.0) turns it into a smooth curve.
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
        /// Returns null for every input, so no geometry comes from screen coordinates here.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }



        /// <summary>
        /// trans must be an IDisplayTransformation or the cast throws, and geometry must be an
        /// ICurve or curve is null and the first read of curve.FromPoint fails.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            GraphPartCollections collection = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath gp1 = new GraphicsPath();
            GraphicsPath gp2 = new GraphicsPath();
            GraphicsPath gp3 = new GraphicsPath();
            GraphicsPath gp4 = new GraphicsPath();
            //绘制地物线
            IPoint fromPoint = curve.FromPoint;
            IPoint toPoint = curve.ToPoint;
            int fromX, fromY, toX, toY;
            displayTransformation.FromMapPoint(fromPoint, out fromX, out fromY);
            displayTransformation.FromMapPoint(toPoint, out toX, out toY);

            int x, y;
            // ToPoints gives the length in printer's points, and times 4/3 that is pixels at 96
            // dpi. Example: 225 points gives length 300; at ratio 1 that makes the half width 6,
            // the circle radius 3 and lineDivde 30, so the curve is sampled every 1/30 of its
            // length.
            double length = displayTransformation.ToPoints(curve.Length) * 4.0 / 3.0;
            double halfLineWidth = length * ratio / 50;
            double smallCircleRadius = length * ratio / 100;
            double ratio10;
            PointF pointF1, pointF2, pointF3, pointF4, pointF5, pointF6;
            // If length is under 10, lineDivde is 0 and 1.0 / lineDivde is infinite (double
            // division does not throw), so the first stroke loop is skipped and each of the other
            // two runs once.
            int lineDivde = (int)(length / 10);
            IPoint pPoint = new PointClass();
            // The first gap runs from 0.4 to 13/30 of the curve, one thirtieth of its length, and
            // its two ends are taken as screen points.
            pointF1 = MapCalculate.QueryPointByGap(curve, 0.4, displayTransformation);
            pointF2 = MapCalculate.QueryPointByGap(curve, 13.0 / 30.0, displayTransformation);

            // A small circle of radius smallCircleRadius is centred halfway between the two gap
            // ends.
            gp4.StartFigure();
            gp4.AddEllipse((float)((pointF1.X + pointF2.X) / 2.0 - smallCircleRadius), (float)((pointF1.Y + pointF2.Y) / 2.0 - smallCircleRadius), (float)(smallCircleRadius * 2), (float)(smallCircleRadius * 2));
            gp4.CloseFigure();

            // At the gap start, vertices are placed halfLineWidth to one side and 1.5 ×
            // halfLineWidth to the other (the side flag differs). The same pair is then taken at
            // the gap end.
            double[] point1 = ScreenCalculate.GetVertex(pointF1.X, pointF1.Y, pointF2.X, pointF2.Y, pointF1.X, pointF1.Y, halfLineWidth, true);//1，任意点左右方向
            double[] point2 = ScreenCalculate.GetVertex(pointF1.X, pointF1.Y, pointF2.X, pointF2.Y, pointF1.X, pointF1.Y, halfLineWidth * 1.5, false);//2，任意点左右方向



            pointF3 = new PointF((float)point1[0], (float)point1[1]);
            pointF4 = new PointF((float)point2[0], (float)point2[1]);


            double[] point3 = ScreenCalculate.GetVertex(pointF1.X, pointF1.Y, pointF2.X, pointF2.Y, pointF2.X, pointF2.Y, halfLineWidth, true);//1，任意点左右方向
            double[] point4 = ScreenCalculate.GetVertex(pointF1.X, pointF1.Y, pointF2.X, pointF2.Y, pointF2.X, pointF2.Y, halfLineWidth * 1.5, false);//2，任意点左右方向

            pointF5 = new PointF((float)point3[0], (float)point3[1]);
            pointF6 = new PointF((float)point4[0], (float)point4[1]);
            gp4.StartFigure();
            // The order 5, 6, 4, 3 goes end side A, end side B, start side B, start side A, so the
            // quadrilateral's outline does not cross itself.
            gp4.AddLines(new PointF[] { pointF5, pointF6, pointF4, pointF3 });//生成面

            IPoint tempPoint1;
            IPoint tempPoint2;
            // The arc's start angle comes from the map-space angle between the two
            // halfLineWidth-side vertices, after they are cut to whole pixels; the vertical cases
            // 90 and -90 are remapped explicitly.
            tempPoint1 = displayTransformation.ToMapPoint((int)point1[0], (int)point1[1]);
            tempPoint2 = displayTransformation.ToMapPoint((int)point3[0], (int)point3[1]);
            double arcAngle = (180 - MapCalculate.GetAngle(tempPoint1, tempPoint2));
            if (arcAngle == 90)
                arcAngle = 270;
            else if (arcAngle == -90)
                arcAngle = 90;

            // The arc sweeps 180° inside a square centred on the midpoint of those two vertices,
            // with their distance as its side, so it is a half circle with that edge as its
            // diameter.
            ratio10 = (Math.Sqrt((pointF3.X - pointF5.X) * (pointF3.X - pointF5.X) + (pointF3.Y - pointF5.Y) * (pointF3.Y - pointF5.Y)));
            float arcX1, arcY1;
            arcX1 = (pointF5.X + pointF3.X) / 2 - (float)(ratio10) / 2;
            arcY1 = (pointF5.Y + pointF3.Y) / 2 - (float)(ratio10) / 2;
            gp4.StartFigure(); gp4.AddArc(arcX1, arcY1, (float)ratio10, (float)ratio10, (float)arcAngle, 180);

            // The second gap repeats the first from 17/30 (the literal 0.5666…) to 0.6. pointF5
            // keeps the 17/30 point and must not be reassigned before the second stroke run joins
            // to it.
            pointF5 = MapCalculate.QueryPointByGap(curve, 0.56666666666666665, displayTransformation);
            pointF6 = MapCalculate.QueryPointByGap(curve, 0.6, displayTransformation);
            gp4.StartFigure();
            gp4.AddEllipse((float)((pointF5.X + pointF6.X) / 2.0 - smallCircleRadius), (float)((pointF5.Y + pointF6.Y) / 2.0 - smallCircleRadius), (float)(smallCircleRadius * 2), (float)(smallCircleRadius * 2));
            gp4.CloseFigure();

            point1 = ScreenCalculate.GetVertex(pointF5.X, pointF5.Y, pointF6.X, pointF6.Y, pointF5.X, pointF5.Y, halfLineWidth, true);//1，任意点左右方向
            point2 = ScreenCalculate.GetVertex(pointF5.X, pointF5.Y, pointF6.X, pointF6.Y, pointF5.X, pointF5.Y, halfLineWidth * 1.5, false);//2，任意点左右方向

            pointF3 = new PointF((float)point1[0], (float)point1[1]);//获取顶点坐标
            pointF4 = new PointF((float)point2[0], (float)point2[1]);

            point3 = ScreenCalculate.GetVertex(pointF5.X, pointF5.Y, pointF6.X, pointF6.Y, pointF6.X, pointF6.Y, halfLineWidth, true);//1，任意点左右方向
            point4 = ScreenCalculate.GetVertex(pointF5.X, pointF5.Y, pointF6.X, pointF6.Y, pointF6.X, pointF6.Y, halfLineWidth * 1.5, false);//2，任意点左右方向

            // pointF2 and pointF6 are reused here for the gap-end vertices, so their earlier
            // sample points are lost from this line on.
            pointF2 = new PointF((float)point3[0], (float)point3[1]);
            pointF6 = new PointF((float)point4[0], (float)point4[1]);

            gp4.StartFigure();
            gp4.AddLines(new PointF[] { pointF2, pointF6, pointF4, pointF3 });//生成面

            tempPoint1 = displayTransformation.ToMapPoint((int)point1[0], (int)point1[1]);
            tempPoint2 = displayTransformation.ToMapPoint((int)point3[0], (int)point3[1]);
            arcAngle = (180 - MapCalculate.GetAngle(tempPoint1, tempPoint2));

            if (arcAngle == 90)
                arcAngle = 270;
            else if (arcAngle == -90)
                arcAngle = 90;
            ratio10 = (Math.Sqrt((pointF3.X - pointF2.X) * (pointF3.X - pointF2.X) + (pointF3.Y - pointF2.Y) * (pointF3.Y - pointF2.Y)));

            arcX1 = (pointF2.X + pointF3.X) / 2 - (float)(ratio10) / 2;
            arcY1 = (pointF2.Y + pointF3.Y) / 2 - (float)(ratio10) / 2;
            gp4.StartFigure(); gp4.AddArc(arcX1, arcY1, (float)ratio10, (float)ratio10, (float)arcAngle, 180);

            // The stroke is built from separate two-point figures, each a chord from the previous
            // sample (aa, bb) to the next, starting at the curve's screen start.
            double aa, bb;
            aa = fromX;
            bb = fromY;
            ratio10 = 1.0 / lineDivde;
            // Because the loop requires ratio10 <= 0.4, the last sample is at or before 0.4; the
            // line to pointF1, still the 0.4 point from QueryPointByGap, closes this run exactly
            // at the gap start.
            for (; ratio10 <= 0.4; ratio10 += 1.0 / lineDivde)
            {
                IPoint tempPoint=new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension , ratio10,true,   tempPoint);
                displayTransformation.FromMapPoint(tempPoint, out x, out y);
                pointF3 = new PointF((float)aa, (float)bb);
                pointF4 = new PointF((float)x, (float)y);
                gp2.StartFigure(); gp2.AddLine(pointF3, pointF4); gp2.CloseFigure();
                aa = x; bb = y;
            }
            pointF6 = new PointF((float)aa, (float)bb);
            gp2.StartFigure(); gp2.AddLine(pointF6, pointF1); gp2.CloseFigure();

            // The second run restarts at 13/30, leaving the first gap empty, and ends with a line
            // to pointF5 at 17/30.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 13.0 / 30.0, true, pPoint);
            displayTransformation.FromMapPoint(pPoint, out x, out y);
            aa = x;
            bb = y;
            pointF2 = new PointF((float)aa, (float)bb);
            //13/30-17/30 的线过程
            for (ratio10 = 13.0 / 30.0; ratio10 <= 17.0 / 30.0; ratio10 += 1.0 / lineDivde)
            {
                IPoint tempPoint = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, ratio10, true, tempPoint);
                displayTransformation.FromMapPoint(tempPoint, out x, out y);
                pointF3 = new PointF((float)aa, (float)bb);
                pointF4 = new PointF((float)x, (float)y);
                gp2.StartFigure(); gp2.AddLine(pointF3, pointF4); gp2.CloseFigure();
                aa = x; bb = y;
            }
            pointF6 = new PointF((float)aa, (float)bb);
            gp2.StartFigure(); gp2.AddLine(pointF6, pointF5); gp2.CloseFigure(); 
            // The third run starts at 0.6, leaving the second gap empty, and the final line to
            // (toX, toY) makes the stroke reach the curve's end.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.6, true, pPoint);
            displayTransformation.FromMapPoint(pPoint, out x, out y);
            aa = x;
            bb = y;
            pointF6 = new PointF((float)aa, (float)bb);
            for (ratio10 = 0.6; ratio10 <= 1.0; ratio10 += 1.0 / lineDivde)
            {
                IPoint tempPoint = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, ratio10, true,tempPoint);
                displayTransformation.FromMapPoint(tempPoint, out x, out y);
                pointF3 = new PointF((float)aa, (float)bb);
                pointF4 = new PointF((float)x, (float)y);
                gp2.StartFigure(); gp2.AddLine(pointF3, pointF4); gp2.CloseFigure();
                aa = x; bb = y;
            }
            pointF3 = new PointF((float)aa, (float)bb);
            pointF4 = new PointF((float)toX, (float)toY);
            gp2.StartFigure(); gp2.AddLine(pointF3, pointF4); gp2.CloseFigure();



            // A tick rises from the curve midpoint. Its direction comes from the chord between
            // 0.49 and 0.51, and its far end lies 5 × halfLineWidth to one side.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pPoint);
            displayTransformation.FromMapPoint(pPoint, out x, out y);
            pointF3 = MapCalculate.QueryPointByGap(curve, 0.49, displayTransformation);
            pointF4 = MapCalculate.QueryPointByGap(curve, 0.51, displayTransformation);
            point1 = ScreenCalculate.GetVertex(pointF3.X, pointF3.Y,
                                    pointF4.X, pointF4.Y,
                                    x, y, halfLineWidth * 5, true);

            pointF1 = new PointF(x, y);
            pointF2 = new PointF((float)point1[0], (float)point1[1]);
            gp1.StartFigure();
            gp1.AddLine(pointF1, pointF2);
            gp1.CloseFigure();

            IPoint tempPoint11;
            IPoint tempPoint22;
            // The tick's angle is measured on map points and 90 and 270 are swapped. xx and yy
            // then step along that angle from the midpoint, subtracting the sine because screen y
            // grows downward.
            tempPoint11 = displayTransformation.ToMapPoint((int)pointF1.X, (int)pointF1.Y);
            tempPoint22 = displayTransformation.ToMapPoint((int)pointF2.X, (int)pointF2.Y);
            double angle;
            angle = MapCalculate.GetAngle(tempPoint11, tempPoint22);
            double dist;
            // dist is the tick length, about 5 × halfLineWidth. With halfLineWidth 6 it is 30, so
            // the head's side points sit 18 pixels out and 3 pixels to either side, its inner axis
            // point is at 22.5, and its fourth point is the tick's far end.
            dist = Math.Sqrt((pointF1.X - pointF2.X) * (pointF1.X - pointF2.X) + (pointF1.Y - pointF2.Y) * (pointF1.Y - pointF2.Y));

            if (angle == 270)
                angle = 90;
            else if (angle == 90)
                angle = 270;

            double xx, yy;
            xx = x + dist * 0.6 * Math.Cos(angle / 180 * Math.PI);
            yy = y - dist * 0.6 * Math.Sin(angle / 180 * Math.PI);

            point3 = ScreenCalculate.GetVertex(x, y, xx, yy, xx, yy, dist / 10, true);
            point4 = ScreenCalculate.GetVertex(x, y, xx, yy, xx, yy, dist / 10, false);
            pointF1 = new PointF((float)point3[0], (float)point3[1]);
            pointF2 = new PointF((float)point4[0], (float)point4[1]);
            xx = x + dist * 0.75 * Math.Cos(angle / 180 * Math.PI);
            yy = y - dist * 0.75 * Math.Sin(angle / 180 * Math.PI);
            pointF3 = new PointF((float)xx, (float)yy);
            pointF4 = new PointF((float)point1[0], (float)point1[1]);
            gp3.StartFigure();
            // The points go side, inner axis point, other side, far end. When the angle matches
            // the tick, this makes a head with a notched back that points to the tick's end.
            gp3.AddPolygon(new PointF[] { pointF1, pointF3, pointF2, pointF4 });
            gp3.CloseFigure();
           
          

            // Parts are added as tick, stroke, head and gap decorations. Only the head is a Fill;
            // the gap circles, quadrilaterals and arcs come back as outlines.
            GraphPart part11 = new GraphPart();
            part11.GPath = gp1;
            part11.GType = enumGraphType.Line;
            collection.Add(part11);

            GraphPart part22 = new GraphPart();
            part22.GPath = gp2;
            part22.GType = enumGraphType.Line;
            collection.Add(part22);
            GraphPart part33 = new GraphPart();
            part33.GPath = gp3;
            part33.GType = enumGraphType.Fill;
            collection.Add(part33);

            GraphPart part44 = new GraphPart();
            part44.GPath = gp4;
            part44.GType = enumGraphType.Line;
            collection.Add(part44);
            return collection;
        }
     
    }
}
