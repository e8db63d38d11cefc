/*
 * Builds the same smoothed control-point line as MissileMarchPropety and draws it as a curve with
 * a compound figure placed between 5/13 and 8/13 of its length. GetGraphParts samples screen
 * points at fixed fractions of the curve. At those points it draws a small circle, an open body
 * outline with a half-circle cap, and a closed four-vertex figure. It then draws the rest of the
 * curve as short pieces that stop at the figure. The returned collection holds gPath1, the curve
 * pieces, the MapCalculate.DrawArrow part and the figure paths, in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class TankAndMusketerPropety : BaseProperty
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

        /// <summary>
        /// Works as MissileMarchPropety.Calculate does: a straight cursor line for one point,
        /// otherwise the PCToLine result smoothed with Smooth(0).
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCol = ControlPoints;
            IPolyline pLine = null;
            IGeometry pGeom = null;

            if (pPointCol.PointCount == 1)
            {
                IPoint pPoint = new PointClass();
                pPoint = pPointCol.get_Point(0);

                pLine = new PolylineClass();
                pLine.FromPoint = pPoint;
                pLine.ToPoint = mouseMovePoint;

                pGeom = (IGeometry)pLine;
            }
            else
            {
                pLine = MapCalculate.PCToLine(pPointCol, mouseMovePoint);
                pLine.Smooth(0);
                pGeom = (IGeometry)pLine;
            }
            return pGeom;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, Single ratio)
        {
            IDisplayTransformation pDisTrans = (IDisplayTransformation)trans;
            GraphPartCollections gpColl = new GraphPartCollections();
            ICurve pCurve = geometry as ICurve;

            GraphicsPath gPath1 = new GraphicsPath();
            GraphicsPath gPath2 = new GraphicsPath();
            GraphicsPath gPath3 = new GraphicsPath();
            GraphicsPath gPath4 = new GraphicsPath();

            IPoint pFrom = pCurve.FromPoint;
            IPoint pTo = pCurve.ToPoint;
            int fX, fY;
            pDisTrans.FromMapPoint(pFrom, out fX, out fY);
            int tX, tY;
            pDisTrans.FromMapPoint(pTo, out tX, out tY);

            int odx;//存储下一步到达点X;
            int ody;//存储下一步到达点Y;

            // The curve length in points is scaled by 4/3. With 260 and a ratio of 1, length is
            // 5.2, steps is 26 and length2 is 3.25. Unlike MissileMarchPropety, neither size has a
            // lower bound.
            Double vectorLength = pDisTrans.ToPoints(pCurve.Length) * 4 / 3;
            double length = vectorLength * ratio / 50;
            double preX, preY;
            PointF beginP, stopP;
            PointF p1, p2, p3, p4;
            // With a length under 10, steps is 0 and 1.0/steps is positive infinity, so each loop
            // below runs at most once.
            int steps = (int)(vectorLength / 10);
            IPoint tempP = new PointClass();

            //第一步，在线上绘制圆点
            beginP = MapCalculate.QueryPointByGap(pCurve, 0.38461538461538464, pDisTrans);
            stopP = MapCalculate.QueryPointByGap(pCurve, 0.46153846153846156, pDisTrans);

            gPath4.StartFigure();
            gPath4.AddEllipse((float)((beginP.X + stopP.X) / 2 - length * 0.25), (float)((beginP.Y + stopP.Y) / 2 - length * 0.25), (float)(length * 0.5), (float)(length * 0.5));
            gPath4.CloseFigure();

            // The points are mapped back to map coordinates so that GetAngle measures in a y-up
            // space; vertical results are then swapped, 270 to 90 and 90 to 270.
            IPoint pFP = pDisTrans.ToMapPoint((int)beginP.X, (int)beginP.Y);
            IPoint pTP = pDisTrans.ToMapPoint((int)stopP.X, (int)stopP.Y);
            double angle = MapCalculate.GetAngle(pFP, pTP);
            if (angle == 270)
            {
                angle = 90;
            }
            else if (angle == 90)
            {
                angle = 270;
            }

            double lLength = Math.Sqrt((double)((beginP.X - stopP.X) * (beginP.X - stopP.X) + (beginP.Y - stopP.Y) * (beginP.Y - stopP.Y)));
            // The extension point lies 0.75 of the beginP–stopP distance from beginP along angle,
            // with the sine subtracted for the y-down screen.
            double extX = beginP.X + lLength * 0.75 * Math.Cos(angle * Math.PI / 180);
            double extY = beginP.Y - lLength * 0.75 * Math.Sin(angle * Math.PI / 180);

            //第二步，绘制车身的矩形和半圆
            double[] startP, endP;
            // p1 and p2 are the two GetVertex results at beginP, and p4 and stopP are the two at
            // the extension point, all at distance length. stopP is overwritten here, and the
            // later steps never read its old value.
            startP = ScreenCalculate.GetVertex(beginP.X, beginP.Y, stopP.X, stopP.Y, beginP.X, beginP.Y, length, true);
            endP = ScreenCalculate.GetVertex(beginP.X, beginP.Y, stopP.X, stopP.Y, beginP.X, beginP.Y, length, false);
            p1 = new PointF((float)startP[0], (float)startP[1]);
            p2 = new PointF((float)endP[0], (float)endP[1]);

            double[] startP2, endP2;
            startP2 = ScreenCalculate.GetVertex(beginP.X, beginP.Y, stopP.X, stopP.Y, extX, extY, length, true);
            endP2 = ScreenCalculate.GetVertex(beginP.X, beginP.Y, stopP.X, stopP.Y, extX, extY, length, false);
            p4 = new PointF((float)startP2[0], (float)startP2[1]);
            stopP = new PointF((float)endP2[0], (float)endP2[1]);

            gPath4.StartFigure();
            // The outline p4, p1, p2, stopP is left open; the gap between p4 and stopP is where
            // the half circle drawn next goes.
            gPath4.AddLines(new PointF[] { p4, p1, p2, stopP });

            pFP = pDisTrans.ToMapPoint((int)startP2[0], (int)startP2[1]);
            pTP = pDisTrans.ToMapPoint((int)endP2[0], (int)endP2[1]);
            // The arc's start angle is 180 minus the map-space direction between the two extension
            // vertices, with the same vertical swap applied.
            angle = 180 - MapCalculate.GetAngle(pFP, pTP);
            if (angle == 270)
            {
                angle = 90;
            }
            else if (angle == 90)
            {
                angle = 270;
            }

            // The half circle's diameter is the distance from p4 to stopP, and its bounding square
            // is centered on their midpoint. The arc sweeps 180 degrees from angle.
            lLength = Math.Sqrt((double)((p4.X - stopP.X) * (p4.X - stopP.X) + (p4.Y - stopP.Y) * (p4.Y - stopP.Y)));
            float arcX = (p4.X + stopP.X) / 2 - (float)(lLength * 0.5);
            float arcY = (p4.Y + stopP.Y) / 2 - (float)(lLength * 0.5);

            gPath4.StartFigure();
            gPath4.AddArc(arcX, arcY, (float)lLength, (float)lLength, (float)angle, 180f);

            //第三步，绘制菱形
            p3 = MapCalculate.QueryPointByGap(pCurve, 0.5384615384615384, pDisTrans);
            p4 = MapCalculate.QueryPointByGap(pCurve, 0.6153846153846154, pDisTrans);
            startP = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, (p3.X + p4.X) / 2, (p3.Y + p4.Y) / 2, length * 1.5, true);
            endP = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, (p3.X + p4.X) / 2, (p3.Y + p4.Y) / 2, length * 1.5, false);
            p1 = new PointF((float)startP[0], (float)startP[1]);
            p2 = new PointF((float)endP[0], (float)endP[1]);

            gPath4.StartFigure();
            gPath4.AddLines(new PointF[] { p3, p1, p4, p2 });
            gPath4.CloseFigure();

            //第四步，绘制线段，在符号处断开
            preX = fX;
            preY = fY;
            double gap = 1.0 / steps;
            // Because gap is accumulated, rounding decides whether the step at exactly 5/13 (10/26
            // with steps at 26) is reached. The extra line to beginP afterwards closes the run
            // either way.
            for (; gap <= 0.38461538461538464; gap += 1.0 / steps)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, tempP);//当前弧上的点
                pDisTrans.FromMapPoint(tempP, out odx, out ody);
                p1 = new PointF((float)preX, (float)preY);
                p2 = new PointF((float)odx, (float)ody);
                gPath2.StartFigure();
                gPath2.AddLine(p1, p2);
                gPath2.CloseFigure();
                preX = odx;
                preY = ody;
            }
            p1 = new PointF((float)preX, (float)preY);
            gPath2.StartFigure();
            gPath2.AddLine(p1, beginP);
            gPath2.CloseFigure();

            // The second run starts at 6/13 and is joined to p3 at 7/13, a corner of the closed
            // figure.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.46153846153846156, true, tempP);
            pDisTrans.FromMapPoint(tempP, out odx, out ody);
            preX = odx;
            preY = ody;
            gap = 0.46153846153846156;
            for (; gap <= 0.5384615384615384; gap += 1.0 / steps)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, tempP);
                pDisTrans.FromMapPoint(tempP, out odx, out ody);
                p1 = new PointF((float)preX, (float)preY);
                p2 = new PointF((float)odx, (float)ody);
                gPath2.StartFigure();
                gPath2.AddLine(p1, p2);
                gPath2.CloseFigure();
                preX = odx;
                preY = ody;
            }
            p1 = new PointF((float)preX, (float)preY);
            gPath2.StartFigure();
            gPath2.AddLine(p1, p3);
            gPath2.CloseFigure();

            // The last run starts at 8/13, p4's corner, and goes to the last step at or below 1.
            // The stretch from 7/13 to 8/13 is left to the closed figure.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.6153846153846154, true, tempP);
            pDisTrans.FromMapPoint(tempP, out odx, out ody);
            preX = odx;
            preY = ody;
            gap = 0.6153846153846154;
            for (; gap <= 1; gap += 1.0 / steps)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, tempP);
                pDisTrans.FromMapPoint(tempP, out odx, out ody);
                p1 = new PointF((float)preX, (float)preY);
                p2 = new PointF((float)odx, (float)ody);
                gPath2.StartFigure();
                gPath2.AddLine(p1, p2);
                gPath2.CloseFigure();
                preX = odx;
                preY = ody;
            }

            // gPath1 receives no figures in this method, yet it is still added as the first part.
            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = gPath1;
            gPart1.GType = enumGraphType.Line;
            gpColl.Add(gPart1);


            GraphPart gPart2 = new GraphPart();
            gPart2.GPath = gPath2;
            gPart2.GType = enumGraphType.Line;
            gpColl.Add(gPart2);

            //第五步，绘制箭头
            double length2 = vectorLength * ratio / 80;
            // The DrawArrow part uses size length2 at ratio 0.97 and is added before gPath4, so it
            // comes third in the collection.
            GraphPart gPart3 = MapCalculate.DrawArrow(pCurve, pDisTrans, length2, 0.97);
            gpColl.Add(gPart3);

            GraphPart gPart4 = new GraphPart();
            gPart4.GPath = gPath4;
            gPart4.GType = enumGraphType.Line;
            gpColl.Add(gPart4);

            return gpColl;
        }

    }
}
