/*
 * Builds a smoothed line through the clicked control points and turns it into screen drawing paths
 * for a line symbol. Calculate gives a straight preview line while one point is placed, and
 * otherwise a smoothed line through the control points plus the mouse point. GetGraphParts takes
 * such a curve and a display transformation. It draws the curve as short pieces, leaves a gap
 * between about 5/11 and 6/11 of its length, and fills that gap with an outline built from
 * ScreenCalculate.GetVertex results. The returned collection holds the outline, the curve pieces
 * and the MapCalculate.DrawArrow part, in that order.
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
    public class MissileMarchPropety : BaseProperty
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

        /// <summary>
        /// With a single control point the preview is a straight line from it to the cursor.
        /// Otherwise the control points and the cursor go through MapCalculate.PCToLine, and
        /// Smooth(0) turns the line into bezier curves through its vertices.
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

            IPoint pFrom = pCurve.FromPoint;
            IPoint pTo = pCurve.ToPoint;
            int fX, fY;
            pDisTrans.FromMapPoint(pFrom, out fX, out fY);
            int tX, tY;
            pDisTrans.FromMapPoint(pTo, out tX, out tY);

            // Curve length is converted from map units to points and scaled by 4/3, and every size
            // and the step count below derive from it. For a length of 300 and a ratio of 1,
            // specLength is 5, length2 is 3.75 and steps is 30.
            Double vectorLength = pDisTrans.ToPoints(pCurve.Length) * 4 / 3;
            PointF gpPoint1, gpPoint2, gpPoint3, gpPoint4, gpPoint5, gpPoint6, gpPoint1p;

            double specLength = vectorLength * ratio / 60;
            // The lower bounds keep the outline and the end part visible on short curves: with a
            // length of 120 and a ratio of 1, specLength would be 2 and is raised to 4.
            if (specLength < 4) specLength = 4;
            double length2 = vectorLength * ratio / 80;
            if (length2 < 2) length2 = 2;
            // Each curve piece covers 1/steps of the length. When the length is under 10, steps is
            // 0, 1.0/steps is positive infinity and the first loop below does not run.
            int steps = (int)(vectorLength / 10);

            int odx;//存储下一步到达点X;
            int ody;//存储下一步到达点Y;

            // Drawing starts at the screen position of the curve's first point.
            odx = fX;
            ody = fY;

            //第一步，绘制箭头的尾巴
            IPoint tempPoint = new PointClass();
            double gap = 1.0 / steps;
            // Draws pieces from the start up to the last step at or below 5/11 of the length, each
            // as its own two-point figure. With steps at 30 the last step is near 13/30, about
            // 0.433, and that point becomes gpPoint1, the start of the gap.
            for (; gap <= 0.45454545454545453; gap += 1.0 / steps)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, tempPoint);//当前弧上的点
                pDisTrans.FromMapPoint(tempPoint, out tX, out tY);
                gpPoint3 = new PointF((float)odx, (float)ody);
                gpPoint4 = new PointF((float)tX, (float)tY);
                gPath2.StartFigure();
                gPath2.AddLine(gpPoint3, gpPoint4);
                gPath2.CloseFigure();
                odx = tX;
                ody = tY;
            }
            gpPoint1 = new PointF((float)odx, (float)ody);

            //2.2找到下一段第一个点
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5454545454545454, true, tempPoint);
            pDisTrans.FromMapPoint(tempPoint, out tX, out tY);
            odx = tX;
            ody = tY;
            gpPoint2 = new PointF((float)odx, (float)ody);
            gap = 0.5454545454545454;
            // The bound is strict, so the last piece ends at the last step below 1 rather than at
            // the curve's end point.
            for (; gap < 1; gap += 1.0 / steps)
            {
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, gap, true, tempPoint);//当前弧上的点
                pDisTrans.FromMapPoint(tempPoint, out tX, out tY);
                gpPoint3 = new PointF((float)odx, (float)ody);
                gpPoint4 = new PointF((float)tX, (float)tY);
                gPath2.StartFigure();
                gPath2.AddLine(gpPoint3, gpPoint4);
                gPath2.CloseFigure();
                odx = tX;
                ody = tY;
            }

            // The gap ends are turned back into map points so that GetAngle measures the direction
            // in map space, where y grows upward.
            IPoint pFP = pDisTrans.ToMapPoint((int)gpPoint1.X, (int)gpPoint1.Y);
            IPoint pTP = pDisTrans.ToMapPoint((int)gpPoint2.X, (int)gpPoint2.Y);
            double lLength = Math.Sqrt((double)((gpPoint2.X - gpPoint1.X) * (gpPoint2.X - gpPoint1.X) + (gpPoint2.Y - gpPoint1.Y) * (gpPoint2.Y - gpPoint1.Y)));

            double gapAngle = MapCalculate.GetAngle(pFP, pTP);//求旋转角度
            // Vertical directions are swapped, 90 to 270 and -90 to 90, before the angle is used
            // on screen.
            if (gapAngle == 90)
            {
                gapAngle = 270;
            }
            else if (gapAngle == -90)
            {
                gapAngle = 90;
            }

            //3.1求出要移动的偏移角度
            double[] trpPoint1, trpPoint2, trpPoint3, trpPoint4, trpPoint5, trpPoint6;
            // The extension point lies 80% of the gap's screen length from gpPoint1 along
            // gapAngle. The sine is subtracted because screen y grows downward.
            double extLength = lLength * 0.8;

            double extX = gpPoint1.X + extLength * Math.Cos(gapAngle * Math.PI / 180);
            double extY = gpPoint1.Y - extLength * Math.Sin(gapAngle * Math.PI / 180);
            // Every GetVertex call uses the gap as its base line and returns an x,y pair, with
            // true and false giving the two results for one point and distance. This yields a pair
            // at gpPoint1 and a pair at the extension point, both at specLength, plus a wider pair
            // at gpPoint1 at twice specLength.
            trpPoint1 = ScreenCalculate.GetVertex(gpPoint1.X, gpPoint1.Y, gpPoint2.X, gpPoint2.Y, gpPoint1.X, gpPoint1.Y, specLength, true);
            trpPoint2 = ScreenCalculate.GetVertex(gpPoint1.X, gpPoint1.Y, gpPoint2.X, gpPoint2.Y, gpPoint1.X, gpPoint1.Y, specLength, false);
            trpPoint3 = ScreenCalculate.GetVertex(gpPoint1.X, gpPoint1.Y, gpPoint2.X, gpPoint2.Y, extX, extY, specLength, true);
            trpPoint4 = ScreenCalculate.GetVertex(gpPoint1.X, gpPoint1.Y, gpPoint2.X, gpPoint2.Y, extX, extY, specLength, false);
            trpPoint5 = ScreenCalculate.GetVertex(gpPoint1.X, gpPoint1.Y, gpPoint2.X, gpPoint2.Y, gpPoint1.X, gpPoint1.Y, specLength * 2, true);
            trpPoint6 = ScreenCalculate.GetVertex(gpPoint1.X, gpPoint1.Y, gpPoint2.X, gpPoint2.Y, gpPoint1.X, gpPoint1.Y, specLength * 2, false);


            gpPoint1 = new PointF((float)trpPoint1[0], (float)trpPoint1[1]);
            gpPoint1p = new PointF((float)trpPoint2[0], (float)trpPoint2[1]);
            gpPoint3 = new PointF((float)trpPoint3[0], (float)trpPoint3[1]);
            gpPoint4 = new PointF((float)trpPoint4[0], (float)trpPoint4[1]);
            gpPoint5 = new PointF((float)trpPoint5[0], (float)trpPoint5[1]);
            gpPoint6 = new PointF((float)trpPoint6[0], (float)trpPoint6[1]);

            // The wide pair becomes a separate straight stroke across the start of the gap.
            gPath1.StartFigure();
            gPath1.AddLine(gpPoint5, gpPoint6);
            gPath1.CloseFigure();

            gPath1.StartFigure();
            // An open five-vertex outline runs from gpPoint1p through one extension vertex, the
            // gap end gpPoint2 and the other extension vertex to gpPoint1. It is not closed, so no
            // edge joins gpPoint1 back to gpPoint1p.
            gPath1.AddLines(new PointF[] { gpPoint1p, gpPoint4, gpPoint2, gpPoint3, gpPoint1 });



            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = gPath1;
            gPart1.GType = enumGraphType.Line;
            gpColl.Add(gPart1);


            GraphPart gPart2 = new GraphPart();
            gPart2.GPath = gPath2;
            gPart2.GType = enumGraphType.Line;
            gpColl.Add(gPart2);

            // The end part comes from MapCalculate.DrawArrow, using the curve, size length2 and
            // the ratio 0.97.
            GraphPart gPart3 = MapCalculate.DrawArrow(pCurve, pDisTrans, length2, 0.97);
            gpColl.Add(gPart3);

            return gpColl;
        }
    }
}
