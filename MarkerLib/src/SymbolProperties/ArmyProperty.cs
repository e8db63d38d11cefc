/*
 * Builds a line symbol from the placed points and draws it in screen space as a chain of short
 * segments. Near the start it adds a closed four-sided figure with three short marks, and at the
 * end an arrow head. Calculate turns the control points plus the current mouse point into a
 * polyline. GetGraphParts receives that curve and a display transformation, samples the curve in
 * screen coordinates and returns three parts in a fixed order: the figure with its marks, the
 * segmented line, then the head from MapCalculate.DrawArrow. Between 2 and 30 control points are
 * allowed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

using MarkerLib.MarkerProperties;
using MarkerLib.UC;
using MarkerLib.Classes;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class ArmyProperty : BaseProperty
    {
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
        /// Returns the preview geometry while points are being placed. With one control point it is
        /// a straight two-vertex polyline to the mouse position. Otherwise it is the polyline
        /// MapCalculate.PCToLine builds from the control points and the mouse point, smoothed with
        /// Smooth(0). GetGraphParts later reads this result as an ICurve.
        /// </summary>
        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPC = ControlPoints;
            IPolygon pPgn = null;
            IPolyline pPL = null;
            IGeometry geo = null;

            if (pPC.PointCount == 1)
            {
                IPoint ptFrom = new PointClass();
                ptFrom = pPC.get_Point(0);
                pPL = new PolylineClass();
                pPL.FromPoint = ptFrom;
                pPL.ToPoint = mouseMovePoint;

                geo = pPL;
            }
            else
            {
                pPL = MapCalculate.PCToLine(pPC, mouseMovePoint);
                pPL.Smooth(0);
                geo = pPL;
            }

            return geo;
        }

        /// <summary>
        /// Always returns null, so a caller working from a screen Point gets no geometry for this
        /// symbol.
        /// </summary>
        public override IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, Point mouseMovePoint)
        {
            return null;
        }


        /// <summary>
        /// trans must be an IDisplayTransformation and geometry an ICurve, because the results of
        /// both casts are dereferenced directly.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;
            GraphPartCollections graphParts = new GraphPartCollections();

            ICurve plPC = geometry as ICurve;

            //绘制箭头线
            GraphicsPath gGP1 = new GraphicsPath();
            GraphicsPath gGP2 = new GraphicsPath();

            GraphicsPath gGP3 = new GraphicsPath();
            //线的开始与结束点

            IPoint pFromPoint = plPC.FromPoint;
            IPoint pToPoint = plPC.ToPoint;

            int x1, y1;//线开始点
            screenTrans.FromMapPoint(pFromPoint, out x1, out y1);

            int x2, y2;//线结束点
            screenTrans.FromMapPoint(pToPoint, out x2, out y2);

            // x3 and y3 receive each sampled point in screen coordinates. The d1 below is the
            // curve length in points times 4/3, and it sets the segment count, head size and back
            // angle.
            int x3, y3;
            //线粗

            double d1 = screenTrans.ToPoints(plPC.Length) * 4 / 3;
            double dbBackAngle;//回缩角度

            // width is d1 * ratio / 70 with a floor of 4; d1 140 at ratio 1 gives 2, which is
            // raised to 4.
            double width = (double)d1 * ratio / 70;
            if (width < 4) width = 4;

            double dblarrowSize = d1 * ratio / 100;
            if (dblarrowSize < 2) width = 2;

            // One segment per ten length units, so the body below has about d1/10 pieces; a d1
            // under 10 gives zero and only the start point is walked.
            int dthousandth = (int)(d1 / 10);
            // Takes the point 1/33 of the way along the curve (QueryPoint with a normalized
            // fraction) and keeps it on screen as ptMiddle. Its distance and direction from the
            // start size and orient the figure and marks below.
            IPoint ptBegin = new PointClass();
            plPC.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / 33, true, ptBegin);
            screenTrans.FromMapPoint(ptBegin, out x3, out y3);
            Point ptMiddle = new Point(x3, y3);

            Point tempPoint1 = new Point();
            Point tempPoint2 = new Point();
            Point tempPoint3;
            Point tempPoint4;
            Point tempPoint5;
            double lx = x1;
            double ly = y1;

            // Walks fractions 0 to 1 in dthousandth equal steps. Each step adds its own figure to
            // gGP2, running from the previous screen point (lx, ly) to the current one. With
            // dthousandth 5 the fractions are 0, 0.2, ... 1.0, and the first pass joins the start
            // point to itself.
            for (int k = 0; k <= dthousandth; k++)
            {
                double i = dthousandth > 0 ? (double)k / dthousandth : 0;


                IPoint dpoint = new PointClass();

                plPC.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, dpoint);
              
                screenTrans.FromMapPoint(dpoint, out x3, out y3);


                tempPoint1 = new Point((int)lx, (int)ly);

                tempPoint2 = new Point(x3, y3);

                gGP2.StartFigure();
                gGP2.AddLine(tempPoint1, tempPoint2);
                gGP2.CloseFigure();

                lx = x3;
                ly = y3;
            }
            //得到中间三角形的顶点
            IPoint ptFeild2 = screenTrans.ToMapPoint(ptMiddle.X, ptMiddle.Y);
            Point subPoint = new Point(x1, y1);
            //由三点求距离
            double dblenth = Math.Sqrt((double)(ptMiddle.X - x1) * (ptMiddle.X - x1) + (ptMiddle.Y - y1) * (ptMiddle.Y - y1));
            // The start-to-ptMiddle screen distance becomes the figure's scale, clamped to 20..40.
            // A distance of 12 becomes 20 and 55 becomes 40.
            if (dblenth < 20)
            {
                dblenth = 20;
            }
            else if (dblenth > 40)
            {
                dblenth = 40;
            }


            //求垂线的坐标
            MarkerLib.Classes.ArrowCommonClass.CalLinePerpenPoints(subPoint, ptMiddle, -dblenth, 0.0, ref tempPoint1, ref tempPoint2, true);

            //由于是建模区域，所以Y坐标向上为负
            double dblAngle = MapCalculate.GetAngle(pFromPoint, ptFeild2);

            // GetVertex is called on the line from the start to tempPoint2 (as set by
            // CalLinePerpenPoints) with distance dblenth/2, once per side flag. The first pair is
            // anchored at the start and the second at tempPoint2, giving corners tempPoint1,
            // tempPoint3, tempPoint4 and tempPoint5.
            double[] points = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, x1, y1, dblenth / 2, true);
            double[] points2 = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, x1, y1, dblenth / 2, false);
            tempPoint1 = new Point((int)points[0], (int)points[1]);
            tempPoint3 = new Point((int)points2[0], (int)points2[1]);

            double[] points1 = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, tempPoint2.X, tempPoint2.Y, dblenth / 2, true);
            double[] points3 = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, tempPoint2.X, tempPoint2.Y, dblenth / 2, false);
            tempPoint4 = new Point((int)points1[0], (int)points1[1]);
            tempPoint5 = new Point((int)points3[0], (int)points3[1]);


            // The corners are linked 4, 1, 3, 5 and back to 4, so the outline ends where it began.
            gGP1.StartFigure();
            gGP1.AddLines(new Point[] { tempPoint4, tempPoint1, tempPoint3, tempPoint5, tempPoint4 });

            #region 箭头


            // Marks are placed from tempPoint2 along dblAngle at fractions of dblenth, subtracting
            // the sine term for screen Y. First comes a straight stroke from 0.8 to 0.6, then two
            // slanted strokes whose ends are pushed dblenth * 0.2 to opposite sides. With dblenth
            // 30 the straight stroke runs from 24 to 18 pixels out and each offset is 6 pixels.
            double X2 = tempPoint2.X + dblenth * 0.8 * Math.Cos(dblAngle * Math.PI / 180);
            double Y2 = tempPoint2.Y - dblenth * 0.8 * Math.Sin(dblAngle * Math.PI / 180);
            tempPoint1 = new Point((int)X2, (int)Y2);

            X2 = tempPoint2.X + dblenth * 0.6 * Math.Cos(dblAngle * Math.PI / 180);
            Y2 = tempPoint2.Y - dblenth * 0.6 * Math.Sin(dblAngle * Math.PI / 180);
            tempPoint4 = new Point((int)X2, (int)Y2);

            gGP1.StartFigure();
            gGP1.AddLine(tempPoint1, tempPoint4);

            X2 = tempPoint2.X + dblenth * 0.2 * Math.Cos(dblAngle * Math.PI / 180);
            Y2 = tempPoint2.Y - dblenth * 0.2 * Math.Sin(dblAngle * Math.PI / 180);
            tempPoint1 = new Point((int)X2, (int)Y2);
            points = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, tempPoint1.X, tempPoint1.Y, dblenth * 0.2, true);

            X2 = tempPoint2.X + dblenth * 0.3 * Math.Cos(dblAngle * Math.PI / 180);
            Y2 = tempPoint2.Y - dblenth * 0.3 * Math.Sin(dblAngle * Math.PI / 180);
            tempPoint1 = new Point((int)X2, (int)Y2);
            points2 = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, tempPoint1.X, tempPoint1.Y, dblenth * 0.2, false);


            tempPoint3 = new Point((int)points[0], (int)points[1]);
            tempPoint4 = new Point((int)points2[0], (int)points2[1]);

            gGP1.StartFigure();
            gGP1.AddLine(tempPoint3, tempPoint4);

            X2 = tempPoint2.X + dblenth * 0.4 * Math.Cos(dblAngle * Math.PI / 180);
            Y2 = tempPoint2.Y - dblenth * 0.4 * Math.Sin(dblAngle * Math.PI / 180);
            tempPoint1 = new Point((int)X2, (int)Y2);
            // The side flags are swapped relative to the 0.2/0.3 pair, so this stroke slants the
            // other way.
            points = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, tempPoint1.X, tempPoint1.Y, dblenth * 0.2, false);

            X2 = tempPoint2.X + dblenth * 0.5 * Math.Cos(dblAngle * Math.PI / 180);
            Y2 = tempPoint2.Y - dblenth * 0.5 * Math.Sin(dblAngle * Math.PI / 180);
            tempPoint1 = new Point((int)X2, (int)Y2);
            points2 = ScreenCalculate.GetVertex(x1, y1, tempPoint2.X, tempPoint2.Y, tempPoint1.X, tempPoint1.Y, dblenth * 0.2, true);

            tempPoint3 = new Point((int)points[0], (int)points[1]);
            tempPoint4 = new Point((int)points2[0], (int)points2[1]);

            gGP1.StartFigure();
            gGP1.AddLine(tempPoint3, tempPoint4);

            #endregion

            // Part order: the figure with its marks drawn as lines, then the sampled curve with
            // GraphPart's default type, then the head appended below.
            graphParts.Add(new GraphPart { GPath = gGP1, GType = enumGraphType.Line }); ;
            graphParts.Add(new GraphPart { GPath = gGP2 });

            //绘制箭头
            dblarrowSize = d1 * ratio / 100;
            dbBackAngle = 0;
            
            // Head size and back angle depend on d1. Below 400 the size is 4 and the back angle 1
            // - 12/d1 (d1 300 gives 0.96). Above 1000 they are 13 and 1 - 40/d1 (d1 2000 gives
            // 0.98). In between the back angle is 0.97 and the size is d1 * ratio / 100 from the
            // line above (d1 600 at ratio 1 gives 6).
            if (d1 < 400)
            {
                dbBackAngle = 1f - (12 / d1);
                dblarrowSize = 4;
            }
            else if (d1 > 1000)
            {
                dbBackAngle = 1f - (40 / d1);
                dblarrowSize = 13;
            }
            else 
                dbBackAngle = (0.97);
 
            GraphPart gp3 = MapCalculate.DrawArrow(plPC, screenTrans, dblarrowSize, dbBackAngle);

            graphParts.Add(gp3);

            return graphParts;
        }
    }
}
