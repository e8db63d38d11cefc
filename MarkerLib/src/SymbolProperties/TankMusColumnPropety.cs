/*
 * Defines a line symbol placed with two or three control points, whose preview Calculate builds as
 * a straight segment from one point or as a smoothed polyline through all points and the mouse.
 * GetGraphParts converts the curve to screen space and builds four graphics paths. The main line
 * is drawn in three runs around two gaps at fixed fractions of the curve. The first gap holds a
 * circle and an outline closed by a half-circle arc, and the second holds a closed four-point
 * outline. A stroke leaves the curve's middle at a right angle and ends in a filled arrowhead.
 * Every size scales with the curve's screen length and with ratio.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using MarkerLib;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class TankMusColumnPropety : BaseProperty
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
            IPointCollection pc = this.ControlPoints;
            IPolyline polyline = null;
            IGeometry geo = null;
            // With one placed point a two-point line to the mouse is returned; otherwise the
            // points and the mouse point are joined and smoothed.
            if (pc.PointCount == 1)
            {
                IPoint toPoint = new PointClass();
                toPoint = pc.get_Point(0);

                polyline = new PolylineClass();
                polyline.FromPoint = toPoint;
                polyline.ToPoint = mouseMovePoint;

                geo = polyline as IPolyline;
            }
            else
            {
                polyline = MapCalculate.PCToLine(pc, mouseMovePoint);
                polyline.Smooth(0);

                geo = polyline as IPolyline;
            }
            return geo;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        #region 绘制线的部分
        /// <summary>
        /// 按类型分部分绘制
        /// </summary>
        /// <param name="geometry"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation disTran = (IDisplayTransformation)trans;
            GraphPartCollections parts = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath triPath = new GraphicsPath();
            GraphicsPath tywordPath = new GraphicsPath();
            GraphicsPath circlePath = new GraphicsPath();
            GraphicsPath oneheightPath = new GraphicsPath();
            IPoint pFrom = curve.FromPoint;
            IPoint pTo = curve.ToPoint;
            int fromx, fromy, tox, toy;
            disTran.FromMapPoint(pFrom, out fromx, out fromy);
            disTran.FromMapPoint(pTo, out tox, out toy);
            int x, y;
            // Example: a screen length of 300 gives lineWidth 400, so with a ratio of 1 p1 is 8,
            // p2 is 4 and num is 40, which means steps of 1/40 along the curve.
            double mapLength = disTran.ToPoints(curve.Length);
            double lineWidth = mapLength * 4 / 3;
            double p1 = lineWidth * ratio / 50; //笛卡尔角翼距离
            double p2 = lineWidth * ratio / 100;//拒马车距离
            double lastX, lastY;
            PointF gapFrom, gapTo, fromTT, toTT, gapFrom2, gapTo2;
            // Below a line width of 10, num is 0 and the step 1/num is infinite: the first run
            // then draws no steps, and each later run draws a single step.
            int num = (int)(lineWidth / 10);
            IPoint queryPointt = new PointClass();

            #region 绘制露营车
            // The first gap lies between fractions 0.3867 and 0.4333 of the curve, the same
            // fractions at which the main line stops and restarts below.
            gapFrom = MapCalculate.QueryPointByGap(curve, 0.38666666666666666, disTran);
            gapTo = MapCalculate.QueryPointByGap(curve, 0.43333333333333335, disTran);
            //大圈
            oneheightPath.StartFigure();
            // A circle of radius p2 centered on the midpoint between the two gap ends.
            oneheightPath.AddEllipse((float)((gapFrom.X + gapTo.X) / 2f - p2), (float)((gapFrom.Y + gapTo.Y) / 2f - p2), (float)(p2 * 2), (float)(p2 * 2));
            oneheightPath.CloseFigure();

            // Points off the gap segment at its start, p1 away for the true flag and 1.5·p1 away
            // for false; the same two offsets are then taken at the gap end.
            double[] fromTant = ScreenCalculate.GetVertex(gapFrom.X, gapFrom.Y, gapTo.X, gapTo.Y, gapFrom.X, gapFrom.Y, p1, true);
            double[] toTant = ScreenCalculate.GetVertex(gapFrom.X, gapFrom.Y, gapTo.X, gapTo.Y, gapFrom.X, gapFrom.Y, p1 * 1.5, false);
            fromTT = new PointF((float)fromTant[0], (float)fromTant[1]);
            toTT = new PointF((float)toTant[0], (float)toTant[1]);

            double[] fromTant1 = ScreenCalculate.GetVertex(gapFrom.X, gapFrom.Y, gapTo.X, gapTo.Y, gapTo.X, gapTo.Y, p1, true);
            double[] toTant1 = ScreenCalculate.GetVertex(gapFrom.X, gapFrom.Y, gapTo.X, gapTo.Y, gapTo.X, gapTo.Y, p1 * 1.5, false);
            PointF arcFrom = new PointF((float)fromTant1[0], (float)fromTant1[1]);
            // gapTo is reused for the offset point at the gap end, so its on-curve value is gone
            // after this line; the main line uses the queried fraction instead.
            gapTo = new PointF((float)toTant1[0], (float)toTant1[1]);
            oneheightPath.StartFigure();
            // The four corners are joined without closing the side from fromTT back to arcFrom;
            // the half-circle added below uses that side as its diameter.
            oneheightPath.AddLines(new PointF[] { arcFrom, gapTo, toTT, fromTT });
            IPoint fromTant2 = disTran.ToMapPoint((int)fromTant[0], (int)fromTant[1]);
            IPoint toTant2 = disTran.ToMapPoint((int)fromTant1[0], (int)fromTant1[1]);
            // The arc's start angle is 180 minus the angle between the two p1 offset points taken
            // back to map space; results of exactly 90 and -90 are replaced by 270 and 90.
            double angle = 180 - MapCalculate.GetAngle(fromTant2, toTant2);
            if (angle == 90)
            {
                angle = 270;
            }
            else if (angle == -90)
            {
                angle = 90;
            }
            //小圆
            double edge = Math.Sqrt((double)((fromTT.X - arcFrom.X) * (fromTT.X - arcFrom.X) + (fromTT.Y - arcFrom.Y) * (fromTT.Y - arcFrom.Y)));
            float startX = (arcFrom.X + fromTT.X) / 2f - (float)edge / 2f;
            float startY = (arcFrom.Y + fromTT.Y) / 2f - (float)edge / 2f;
            oneheightPath.StartFigure();
            oneheightPath.AddArc(startX, startY, (float)edge, (float)edge, (float)angle, 180);

            //绘制笛卡尔的线
            gapFrom2 = MapCalculate.QueryPointByGap(curve, 0.5666666666666667, disTran);
            gapTo2 = MapCalculate.QueryPointByGap(curve, 0.6133333333333333, disTran);
            double[] fromTant11 = ScreenCalculate.GetVertex(gapFrom2.X, gapFrom2.Y, gapTo2.X, gapTo2.Y, (gapFrom2.X + gapTo2.X) / 2d, (gapFrom2.Y + gapTo2.Y) / 2d, p1 * 2, true);
            double[] toTant11 = ScreenCalculate.GetVertex(gapFrom2.X, gapFrom2.Y, gapTo2.X, gapTo2.Y, (gapFrom2.X + gapTo2.X) / 2d, (gapFrom2.Y + gapTo2.Y) / 2d, p1 * 2, false);
            fromTT = new PointF((float)fromTant11[0], (float)fromTant11[1]);
            toTT = new PointF((float)toTant11[0], (float)toTant11[1]);
            oneheightPath.StartFigure();
            oneheightPath.AddLines(new PointF[] { gapFrom2, fromTT, gapTo2, toTT });
            oneheightPath.CloseFigure();
            #endregion

            #region 分段绘制主线
            // The main line starts at the curve's screen start. Its runs cover 1/num to 0.3867,
            // 0.4333 to 0.5667, and 0.6133 to 1. Each run ends with a line to the next gap start
            // or to the curve end, so the line meets the gaps exactly.
            lastX = fromx;
            lastY = fromy;
            AddCurveSegments(tywordPath, curve, disTran, queryPointt, 1d / num, 0.38666666666666666, num, ref lastX, ref lastY);
            tywordPath.StartFigure();
            tywordPath.AddLine(new PointF((float)lastX, (float)lastY), gapFrom);
            tywordPath.CloseFigure();

            // Restarting from the queried point at the first gap's end keeps the line continuous
            // with the gap's edge.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.43333333333333335, true, queryPointt);
            disTran.FromMapPoint(queryPointt, out x, out y);
            lastX = x;
            lastY = y;
            AddCurveSegments(tywordPath, curve, disTran, queryPointt, 0.43333333333333335, 0.5666666666666667, num, ref lastX, ref lastY);
            tywordPath.StartFigure();
            tywordPath.AddLine(new PointF((float)lastX, (float)lastY), gapFrom2);
            tywordPath.CloseFigure();

            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.6133333333333333, true, queryPointt);
            disTran.FromMapPoint(queryPointt, out x, out y);
            lastX = x;
            lastY = y;
            AddCurveSegments(tywordPath, curve, disTran, queryPointt, 0.6133333333333333, 1d, num, ref lastX, ref lastY);
            tywordPath.StartFigure();
            // The stepping can stop short of 1, so the last segment is drawn to the exact screen
            // end point.
            tywordPath.AddLine(new PointF((float)lastX, (float)lastY), new PointF((float)tox, (float)toy));
            tywordPath.CloseFigure();
            #endregion

            #region 绘制垂直于笛卡尔的线
            // The stroke starts at the curve's middle; its direction comes from the points at 0.49
            // and 0.51, and its far end lies 5·p1 off the curve on the true side.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, queryPointt);
            disTran.FromMapPoint(queryPointt, out x, out y);
            fromTT = MapCalculate.QueryPointByGap(curve, 0.49, disTran);
            toTT = MapCalculate.QueryPointByGap(curve, 0.51, disTran);
            double[] fromT11 = ScreenCalculate.GetVertex(fromTT.X, fromTT.Y, toTT.X, toTT.Y, x, y, p1 * 5, true);

            gapFrom = new PointF((float)x, (float)y);
            gapTo = new PointF((float)fromT11[0], (float)fromT11[1]);
            triPath.StartFigure();
            triPath.AddLine(gapFrom, gapTo);
            triPath.CloseFigure();
            //绘制箭头
            IPoint fromT21 = disTran.ToMapPoint(x, y);
            IPoint toT21 = disTran.ToMapPoint((int)fromT11[0], (int)fromT11[1]);
            // The angle is taken between the stroke's two ends in map space; exact values of 90
            // and 270 are swapped before the angle is used in screen coordinates below.
            double angleBef = MapCalculate.GetAngle(fromT21, toT21);
            if (angleBef == 270)
            {
                angleBef = 90;
            }
            else if (angleBef == 90)
            {
                angleBef = 270;
            }

            // The sine is subtracted from y because device y grows downward, while the angle was
            // measured between map points.
            double totalx3 = x + p1 * 3.0F * System.Math.Cos(angleBef * Math.PI / 180);
            double totaly3 = y - p1 * 3.0F * System.Math.Sin(angleBef * Math.PI / 180);
            // The points p2 to each side at 3·p1 form the head's base corners, 4·p1 is the notch
            // and the stroke end at 5·p1 is the tip. With p1 = 8 and p2 = 4 the base sits at 24
            // and 4 to each side, the notch at 32 and the tip at 40.
            double[] fromT2 = ScreenCalculate.GetVertex(x, y, totalx3, totaly3, totalx3, totaly3, p2, true);
            double[] toT2 = ScreenCalculate.GetVertex(x, y, totalx3, totaly3, totalx3, totaly3, p2, false);
            gapFrom = new PointF((float)fromT2[0], (float)fromT2[1]);
            gapTo = new PointF((float)toT2[0], (float)toT2[1]);
            totalx3 = x + p1 * 4.0F * System.Math.Cos(angleBef * Math.PI / 180);
            totaly3 = y - p1 * 4.0F * System.Math.Sin(angleBef * Math.PI / 180);
            fromTT = new PointF((float)totalx3, (float)totaly3);
            toTT = new PointF((float)fromT11[0], (float)fromT11[1]);

            circlePath.StartFigure();
            circlePath.AddPolygon(new PointF[] { gapFrom, fromTT, gapTo, toTT });
            circlePath.CloseFigure();
            #endregion


            // The stroke and the main line are added as lines, the arrowhead as a fill, and the
            // gap shapes as a line part.
            GraphPart part1 = new GraphPart();
            part1.GPath = triPath;
            part1.GType = enumGraphType.Line;
            parts.Add(part1);
            GraphPart part2 = new GraphPart();
            part2.GPath = tywordPath;
            part2.GType = enumGraphType.Line;
            parts.Add(part2);
            GraphPart part3 = new GraphPart();
            part3.GPath = circlePath;
            part3.GType = enumGraphType.Fill;
            parts.Add(part3);
            GraphPart part4 = new GraphPart();
            part4.GPath = oneheightPath;
            part4.GType = enumGraphType.Line;
            parts.Add(part4);
            return parts;
        }

        /// <summary>
        /// 沿曲线从start到end逐段连线
        /// </summary>
        private static void AddCurveSegments(GraphicsPath path, ICurve curve, IDisplayTransformation disTran, IPoint queryPoint, double start, double end, int num, ref double lastX, ref double lastY)
        {
            int x, y;
            // cur grows by repeated addition: with num 40, start 0.4333 and end 0.5667 it takes
            // 0.4333, 0.4583 and so on up to about 0.5583, so the run stops short of end. Each
            // step is its own closed figure from the previous point, and lastX and lastY return
            // the last sampled point.
            for (double cur = start; cur <= end; cur += 1d / num)
            {
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, cur, true, queryPoint);
                disTran.FromMapPoint(queryPoint, out x, out y);
                path.StartFigure();
                path.AddLine(new PointF((float)lastX, (float)lastY), new PointF((float)x, (float)y));
                path.CloseFigure();
                lastX = x;
                lastY = y;
            }
        }

        #endregion


    }
}
