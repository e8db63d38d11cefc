/*
 * Defines a tank attack symbol drawn along a user-drawn curve. Calculate builds the preview line
 * from the control points and the mouse position, and GetGraphParts turns the finished curve into
 * four screen-space parts. The curve is drawn as short pieces broken by two diamond marks placed
 * symmetrically about its middle. A stem with a filled head leaves the curve's midpoint. Every
 * size follows the curve's on-screen length.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class TankAttackPropety:BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 3; }
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCol = this.ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeometry = null;

            // With one control point the preview is a straight line from it to the mouse. From two
            // points on, the points and the mouse position go through MapCalculate.PCToLine, and
            // the result is smoothed.
            if (pPointCol.PointCount == 1)
            {
                IPoint pMovePoint = new PointClass();
                pMovePoint = pPointCol.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = pMovePoint;
                pPolyline.ToPoint = mouseMovePoint;
                pGeometry = pPolyline;
            }
            else
            {
                //绘制折线 

                pPolyline = MapCalculate.PCToLine(pPointCol, mouseMovePoint);
                pPolyline.Smooth(0.0);
                pGeometry = pPolyline;
            }

            return pGeometry;
        }

        /// <summary>
        /// No screen-coordinate construction exists for this symbol, so callers get null.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
           
            IDisplayTransformation dis = (IDisplayTransformation)trans;
            GraphPartCollections aItems = new GraphPartCollections();
            ICurve CurvePolyline = geometry as ICurve;

            GraphicsPath IPath = new GraphicsPath();
            GraphicsPath Path1 = new GraphicsPath();

            GraphicsPath Path2 = new GraphicsPath();

            GraphicsPath Path3 = new GraphicsPath();

            //写入第一个画笔坐标
            IPoint qpoint, hPoint;
            qpoint = CurvePolyline.FromPoint;
            hPoint = CurvePolyline.ToPoint;
            int hx, hy;
            dis.FromMapPoint(qpoint, out hx, out hy);
            int ox, oy;
            dis.FromMapPoint(hPoint, out ox, out oy);
            int sx, sy;
            // e_sx is the length in points from the display, scaled by 4/3. c_sx, the unit for
            // mark and stem sizes, has no lower bound here, so a very short curve gets tiny marks.
            double e_sx = dis.ToPoints(CurvePolyline.Length) * 4 / 3;
            double c_sx = e_sx * ratio / 50;
            double k_sx = e_sx * ratio / 100;


            double rx, ry;
            PointF gPoint1, gPoint2, gPoint3, gPoint4, gPoint5, gPoint6;
            // Pg sets the sample step 1/Pg, about one sample per 10 units of e_sx; for example,
            // e_sx 300 gives a step of about 0.033.
            int Pg = (int)(e_sx / 10);




            //定义工具对象
            IPoint qxPoint = new PointClass();

            // Each mark spans two points at fractions of the length. The pairs 0.3867/0.4333 and
            // 0.5667/0.6133 each sum to 1, so the marks mirror each other about the midpoint.
            gPoint1 = MapCalculate.QueryPointByGap(CurvePolyline, 0.38666666666666666, dis);
            gPoint2 = MapCalculate.QueryPointByGap(CurvePolyline, 0.43333333333333335, dis);
            // The GetVertex points for both flags, taken at the pair's midpoint with offset
            // 2*c_sx, give the other two corners. The closed figure runs pair start, one corner,
            // pair end, other corner.
            double[] Point = ScreenCalculate.GetVertex(gPoint1.X, gPoint1.Y, gPoint2.X, gPoint2.Y, (gPoint1.X + gPoint2.X) / 2, (gPoint1.Y + gPoint2.Y) / 2, c_sx*2, true);
            double[] NPoint = ScreenCalculate.GetVertex(gPoint1.X, gPoint1.Y, gPoint2.X, gPoint2.Y, (gPoint1.X + gPoint2.X) / 2, (gPoint1.Y + gPoint2.Y) / 2, c_sx*2, false);

            gPoint3 = new PointF((float)Point[0], (float)Point[1]);
            gPoint4 = new PointF((float)NPoint[0], (float)NPoint[1]);

            Path3.StartFigure();
            Path3.AddLines(new PointF[]{gPoint1, gPoint3,gPoint2, gPoint4,});
            Path3.CloseFigure();

            gPoint5 = MapCalculate.QueryPointByGap(CurvePolyline, 0.5666666666666667, dis);
            gPoint6 = MapCalculate.QueryPointByGap(CurvePolyline, 0.6133333333333333, dis);
            Point = ScreenCalculate.GetVertex(gPoint5.X, gPoint5.Y, gPoint6.X, gPoint6.Y, (gPoint5.X + gPoint6.X) / 2, (gPoint5.Y + gPoint6.Y) / 2, c_sx*2, true);
            NPoint = ScreenCalculate.GetVertex(gPoint5.X, gPoint5.Y, gPoint6.X, gPoint6.Y, (gPoint5.X + gPoint6.X) / 2, (gPoint5.Y + gPoint6.Y) / 2, c_sx*2, false);

            gPoint3 = new PointF((float)Point[0], (float)Point[1]);
            gPoint4 = new PointF((float)NPoint[0], (float)NPoint[1]);

            Path3.StartFigure();
            Path3.AddLines(new PointF[]{gPoint5, gPoint3,gPoint6, gPoint4,});
            Path3.CloseFigure();


            // The line starts at the curve's start point. Each loop adds one two-point figure per
            // step and carries the previous sample in rx and ry.
            rx = hx;
            ry = hy;


            // The first run samples up to the first mark's start fraction. The step rarely lands
            // on it exactly, so the segment after the loop joins the last sample to gPoint1.
            for (double h = 1.0 / Pg; h <= 0.38666666666666666; h += 1.0 / Pg)
            {
                CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, h, true, qxPoint);
                dis.FromMapPoint(qxPoint, out sx, out sy);
                gPoint3 = new PointF((float)rx, (float)ry);
                gPoint4 = new PointF((float)sx, (float)sy);

                Path2.StartFigure();
                Path2.AddLine(gPoint3, gPoint4);
                Path2.CloseFigure();

                rx = sx;
                ry = sy;
            }
            gPoint3 = new PointF((float)rx, (float)ry);

            Path2.StartFigure();
            Path2.AddLine(gPoint3, gPoint1);
            Path2.CloseFigure();

            //地图点定位 
            CurvePolyline.QueryPoint(
                esriSegmentExtension.esriNoExtension, 0.43333333333333335, true, qxPoint);
            dis.FromMapPoint(qxPoint, out sx, out sy);
            rx = sx;
            ry = sy;
            gPoint2 = new PointF((float)rx, (float)ry);

            for (double h = 0.43333333333333335; h <= 0.5666666666666667; h += 1.0 / Pg)
            {
                CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, h, true, qxPoint);
                dis.FromMapPoint(qxPoint, out sx, out sy);
                gPoint3 = new PointF((float)rx, (float)ry);
                gPoint4 = new PointF((float)sx, (float)sy);

                Path2.StartFigure();
                Path2.AddLine(gPoint3, gPoint4);
                Path2.CloseFigure();

                rx = sx;
                ry = sy;
            }
            gPoint3 = new PointF((float)rx, (float)ry);

            Path2.StartFigure();
            Path2.AddLine(gPoint3, gPoint5);
            Path2.CloseFigure();

            //地图点定位 
            CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0.6133333333333333, true, qxPoint);
            dis.FromMapPoint(qxPoint, out sx, out sy);
            rx = sx;
            ry = sy;
            gPoint2 = new PointF((float)rx, (float)ry);

            for (double h = 0.6133333333333333; h <= 1.0; h += 1.0 / Pg)
            {
                CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, h, true, qxPoint);
                dis.FromMapPoint(qxPoint, out sx, out sy);
                gPoint3 = new PointF((float)rx, (float)ry);
                gPoint4 = new PointF((float)sx, (float)sy);

                Path2.StartFigure();
                Path2.AddLine(gPoint3, gPoint4);
                Path2.CloseFigure();
                rx = sx;
                ry = sy;
            }
            gPoint3 = new PointF((float)rx, (float)ry);
            gPoint4 = new PointF((float)ox, (float)oy);

            Path2.StartFigure();
            Path2.AddLine(gPoint3, gPoint4);
            Path2.CloseFigure();




            //求中点两个点
            CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, qxPoint);
            dis.FromMapPoint(qxPoint, out sx, out sy);
            gPoint1 = MapCalculate.QueryPointByGap(CurvePolyline, 0.49, dis);
            gPoint2 = MapCalculate.QueryPointByGap(CurvePolyline, 0.51, dis); ;
            Point = ScreenCalculate.GetVertex(gPoint1.X, gPoint1.Y, gPoint2.X, gPoint2.Y, sx, sy, c_sx*5, true);
            gPoint3 = new PointF(sx, sy);
            gPoint4 = new PointF((float)Point[0], (float)Point[1]);

            //画线半部   
            Path1.StartFigure();
            Path1.AddLine(gPoint3, gPoint4);
            Path1.CloseFigure();

            //求方向角度 yy 转换成地图坐标
            IPoint Ii, Ji;

            // The angle is measured between the stem's ends in map coordinates, while ss is the
            // stem length in screen pixels.
            Ii = dis.ToMapPoint((int)gPoint3.X, (int)gPoint3.Y);
            Ji = dis.ToMapPoint((int)gPoint4.X, (int)gPoint4.Y);
            double GetAngle = MapCalculate.GetAngle(Ii, Ji);
            double ss = Math.Sqrt((gPoint3.X - gPoint4.X) * (gPoint3.X - gPoint4.X) + (gPoint3.Y - gPoint4.Y) * (gPoint3.Y - gPoint4.Y));
            // Only exact 90 and 270 are swapped; every other angle is used as returned.
            if (GetAngle == 270)
            {
                GetAngle = 90;
            }
            else
            if (GetAngle == 90)
            {
                GetAngle = 270;
            }


            //坐标点计算
            rx = sx + (ss * 0.6) * Math.Cos(GetAngle * Math.PI / 180.0);
            ry = sy - (ss * 0.6) * Math.Sin(GetAngle * Math.PI / 180.0);
            Point = ScreenCalculate.GetVertex(sx, sy, rx, ry, rx, ry, ss/10, true);
            NPoint = ScreenCalculate.GetVertex(sx, sy, rx, ry, rx, ry, ss/10, false);
            gPoint3 = new PointF((float)Point[0], (float)Point[1]);
            gPoint2 = new PointF((float)NPoint[0], (float)NPoint[1]);
            rx = sx + (ss * 0.75) * Math.Cos(GetAngle * Math.PI / 180.0);
            ry = sy - ss * 0.75 * Math.Sin(GetAngle * Math.PI / 180.0);
            gPoint1 = new PointF((float)rx, (float)ry);

            IPath.StartFigure();
            // The polygon runs base corner, inner point, other base corner, then the stem end
            // gPoint4. When the angle follows the stem, this gives a head with a notch at its
            // back.
            IPath.AddPolygon(new PointF[] { gPoint3,gPoint1,gPoint2, gPoint4});
            IPath.CloseFigure();

            // Parts in order: the stem and the broken line as lines, the head as a fill, then the
            // two marks as lines.
            GraphPart g1 = new GraphPart();
            g1.GPath = Path1;
            g1.GType = enumGraphType.Line;
            aItems.Add(g1);

            GraphPart g2 = new GraphPart();
            g2.GPath = Path2;
            g2.GType = enumGraphType.Line;
            aItems.Add(g2);

            GraphPart g3 = new GraphPart();
            g3.GPath = IPath;
            g3.GType = enumGraphType.Fill;
            aItems.Add(g3);

            GraphPart g4 = new GraphPart();
            g4.GPath = Path3;
            g4.GType = enumGraphType.Line;
            aItems.Add(g4);
            return aItems;

        }

    }
}
