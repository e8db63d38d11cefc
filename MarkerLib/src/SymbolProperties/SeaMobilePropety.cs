/*
 * Defines a line symbol drawn from two to ten control points. Calculate turns the points into a
 * map polyline, which is straight while only one point is fixed and smoothed otherwise.
 * GetGraphParts then renders a curve in screen space as four parts: short segments sampled along
 * the curve with a gap in the middle, an outline and an open polyline built at that gap, a filled
 * triangle, and an arrow from MapCalculate.DrawArrow. Most screen sizes come from the curve's
 * on-screen length and the ratio argument.
 */
using ESRI.ArcGIS.esriSystem;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 海上机动属性
    /// </summary>
    [Serializable]
    public class SeaMobilePropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 10; }
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pColl = ControlPoints;
            IPolyline pTempGeom = null;
            IGeometry pGeometry = null;
            // With a single fixed point, the preview is a straight two-vertex polyline to the
            // mouse position, so mouseMovePoint must be set here.
            if (pColl.PointCount == 1)
            {
                IPoint tempPt = new PointClass();
                tempPt = pColl.get_Point(0);
                pTempGeom = new PolylineClass();
                pTempGeom.FromPoint = tempPt;
                pTempGeom.ToPoint = mouseMovePoint;
                pGeometry = pTempGeom;
            }
            else
            {
                // For two or more points, MapCalculate.PCToLine builds the polyline from the
                // points and the mouse position, and Smooth(0) turns it into a smoothed curve.
                pTempGeom = MapCalculate.PCToLine(pColl, mouseMovePoint);

                pTempGeom.Smooth(0);
                pGeometry = pTempGeom;
            }
            return pGeometry;


        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, Point mouseMovePoint)
        {
            // Always returns null.
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // The cast throws unless trans is an IDisplayTransformation, and geometry must be an
            // ICurve for the FromPoint and ToPoint reads below.
            IDisplayTransformation pTrans = (IDisplayTransformation)trans;
            GraphPartCollections gpCollections = new GraphPartCollections();
            ICurve pCurve = geometry as ICurve;
            GraphicsPath l_GraphicsPath = new GraphicsPath();
            GraphicsPath l_GraphicsPath1 = new GraphicsPath();
            GraphicsPath l_GraphicsPath2 = new GraphicsPath();
            IPoint fromPoint = pCurve.FromPoint;
            IPoint toPoint = pCurve.ToPoint;
            int ptnFrX, ptnFrY;
            pTrans.FromMapPoint(fromPoint, out ptnFrX, out ptnFrY);
            int ptnToX, ptnToY;
            pTrans.FromMapPoint(toPoint, out ptnToX, out ptnToY);


            int currX, currY;
            // radius is the curve length in screen points times 4/3. A 300-point curve gives 400,
            // and with ratio 1 venderLen is 13.3 (never below 4) and ClipLen is 5.
            double radius = pTrans.ToPoints(pCurve.Length) * 4 / 3;
            double venderLen = radius * ratio / 30;
            if (venderLen < 4) venderLen = 4;
            double ClipLen = radius * ratio / 80;
            if (ClipLen < 2)
                venderLen = 2;
            
            // cnt sets the sampling step 1/cnt: radius 400 gives cnt 40 and a step of 0.025 of the
            // curve. A radius under 10 gives cnt 0, an infinite step and no samples in the first
            // loop.
            int cnt = (int)(radius / 10);// 锚径内可以划分几个点

            double x = ptnFrX, y = ptnFrY;
            PointF p1, p2,p3,p4,p5,p6,p7;


            #region 绘制锚杆

            double d = 1d / cnt;
            // Each pass adds a separate closed figure from the previous sample to the next,
            // starting at the curve start. The loop ends once d passes about 43% of the curve, and
            // the last sample reached becomes p3.
            while (d <= 0.42857142857142855)
            {
                IPoint pt = new PointClass();
                pCurve.QueryPoint(0, d, true, pt);
                pTrans.FromMapPoint(pt, out currX, out currY);
                p1 = new PointF((float)x, (float)y);
                p2 = new PointF((float)currX, (float)currY);
                l_GraphicsPath1.StartFigure();
                l_GraphicsPath1.AddLine(p1, p2);
                l_GraphicsPath1.CloseFigure();
                x = currX; y = currY;
                d += 1d / cnt;

            }
            p3 = new PointF((float)x, (float)y);
            IPoint pt1 = new PointClass();
            // p4 is fixed at about 57% of the curve. This leaves a gap between p3 and p4 that the
            // segment loops skip and the shapes below occupy; segments then resume from p4 with
            // the same step.
            pCurve.QueryPoint(0, 0.5714285714285714, true, pt1);
            pTrans.FromMapPoint(pt1, out currX, out currY);
            x = currX;
            y = currY;
            p4 = new PointF((float)x, (float)y);
            d = 0.5714285714285714;
            while (d < 1)
            {
                IPoint pt = new PointClass();
                pCurve.QueryPoint(0, d, true, pt);
                pTrans.FromMapPoint(pt, out currX, out currY);
                p1 = new PointF((float)x, (float)y);
                p2 = new PointF((float)currX, (float)currY);
                l_GraphicsPath1.StartFigure();
                l_GraphicsPath1.AddLine(p1, p2);
                l_GraphicsPath1.CloseFigure();
                x = currX; y = currY;
                d += 1d / cnt;

            }
           
            #endregion
            #region 绘制锚冠
            
            // All three calls take the p3–p4 line and venderLen. The first two differ only in the
            // flag at base point p3, and the third uses p4 as its base point.
            double[] point1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p3.X, p3.Y, venderLen, true);
            double[] point2 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p3.X, p3.Y, venderLen, false);
            double[] point3 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, p4.X, p4.Y, venderLen, false);

            IPoint MP1 = pTrans.ToMapPoint((int)p3.X, (int)p3.Y);
            IPoint MP2 = pTrans.ToMapPoint((int)p4.X, (int)p4.Y);

            // GetAngle measures the p3–p4 direction in map space, and results of exactly 90 and
            // 270 are swapped before use with the screen offsets below.
            double angle = MapCalculate.GetAngle(MP1, MP2);
            if (angle == 90)
            {
                angle = 270;
            }
            else if (angle == 270)
            {
                angle = 90;
            }

            double distance = Math.Sqrt((p3.X - p4.X) * (p3.X - p4.X) + (p3.Y - p4.Y) * (p3.Y - p4.Y));// 屏幕长度
            // Screen y grows downward, so the sine term is subtracted. x and y land 80% of the
            // p3–p4 distance from p3 along that angle.
            x = p3.X + distance * 0.8 * Math.Cos(angle * Math.PI / 180);
            y = p3.Y - distance * 0.8 * Math.Sin(angle * Math.PI / 180);

            double[] point4 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, x, y, venderLen, true);

            p7 = new PointF((float)point1[0], (float)point1[1]);
            p6 = new PointF((float)point2[0], (float)point2[1]);
            p1 = new PointF((float)point3[0], (float)point3[1]);
            p2 = new PointF((float)point4[0], (float)point4[1]);

            p5 = new PointF((float)currX, (float)currY);
            l_GraphicsPath.StartFigure();
            l_GraphicsPath.AddLines(new PointF[] { p7, p6, p1, p4, p2 });
            l_GraphicsPath.CloseFigure();

            #endregion
            #region 绘制切环


            // Three base points lie at 20%, 50% and 80% along the angle from p3, each offset by
            // 0.15 of the distance. For a 40-pixel gap they sit 8, 20 and 32 pixels out, with
            // offsets of 6.
            x = p3.X + distance * 0.2 * Math.Cos(angle * Math.PI / 180);
            y = p3.Y - distance * 0.2 * Math.Sin(angle * Math.PI / 180);
            point1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, x, y, distance * 0.15, true);
            p1 = new PointF((float)point1[0], (float)point1[1]);


            x = p3.X + distance * 0.5 * Math.Cos(angle * Math.PI / 180);
            y = p3.Y - distance * 0.5 * Math.Sin(angle * Math.PI / 180);

            point1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, x, y, distance * 0.15, true);
            point2 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, x, y, distance * 0.15, false);
            p5 = new PointF((float)point1[0], (float)point1[1]);
            p6 = new PointF((float)point2[0], (float)point2[1]);

            x = p3.X + distance * 0.8 * Math.Cos(angle * Math.PI / 180);
            y = p3.Y - distance * 0.8 * Math.Sin(angle * Math.PI / 180);
            point1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, x, y, distance * 0.15, false);
            p7 = new PointF((float)point1[0], (float)point1[1]);

            // This figure joins the same path as the outline but is never closed, so it stays an
            // open polyline.
            l_GraphicsPath.StartFigure();
            l_GraphicsPath.AddLines(new PointF[] { p1, p6, p5, p7 });

            #endregion
            #region 绘制箭头

            MP1 = pTrans.ToMapPoint((int)p5.X, (int)p5.Y);
            MP2 = pTrans.ToMapPoint((int)p7.X, (int)p7.Y);
            // The triangle uses the direction from p5 to p7 with the same 90/270 swap, and its tip
            // is at p7. Its base lies a quarter of the gap from p5 and its width argument is one
            // twentieth of the gap, which is 10 and 2 pixels for a 40-pixel gap.
            angle = MapCalculate.GetAngle(MP1, MP2);
            if (angle == 270)
            {
                angle = 90;
            }
            else if (angle == 90)
            {
                angle = 270;
            }
            x = p5.X + distance / 4 * Math.Cos(angle * Math.PI / 180);
            y = p5.Y - distance / 4 * Math.Sin(angle * Math.PI / 180);
            venderLen = radius * ratio / 120;


            point1 = ScreenCalculate.GetVertex(p5.X, p5.Y, p7.X, p7.Y, x, y, distance / 20, true);
            point2 = ScreenCalculate.GetVertex(p5.X, p5.Y, p7.X, p7.Y, x, y, distance / 20, false);

            p3 = new PointF((float)point1[0], (float)point1[1]);
            p4 = new PointF((float)point2[0], (float)point2[1]);

            x = p5.X + 20 * Math.Cos(angle * Math.PI / 180);
            y = p5.Y - 20 * Math.Sin(angle * Math.PI / 180);
            p1 = new PointF((float)x, (float)y);
            p2 = new PointF((float)p2.X, (float)p2.Y);
            l_GraphicsPath2.StartFigure();
            l_GraphicsPath2.AddPolygon(new PointF[] { p3, p7, p4 });
            l_GraphicsPath2.CloseFigure();

            
            #endregion
            // Parts are added in a fixed order: the outline with the open polyline, then the
            // sampled segments, then the filled triangle, then the arrow.
            GraphPart gpLine = new GraphPart();
            gpLine.GPath = l_GraphicsPath;
            gpLine.GType = enumGraphType.Line;
            gpCollections.Add(gpLine);

            GraphPart gpLine1 = new GraphPart();
            gpLine1.GPath = l_GraphicsPath1;
            gpLine1.GType = enumGraphType.Line;
            gpCollections.Add(gpLine1);

            GraphPart gpLine2 = new GraphPart();
            gpLine2.GPath = l_GraphicsPath2;
            gpLine2.GType = enumGraphType.Fill;
            gpCollections.Add(gpLine2);


            // Arrow settings depend on radius. Below 400, ClipLen is 4 and coef is 1 - 12/radius,
            // so radius 200 gives 0.94. Above 1000, ClipLen is 13 and coef is 1 - 40/radius, so
            // 2000 gives 0.98. Otherwise ClipLen is radius*ratio/100 (5 for radius 500 with ratio
            // 1) and coef is 0.97.
            ClipLen = radius * ratio / 100;
            double coef = 1.0;
            if (radius < 400 )
            {
                coef = 1 - 12 / radius;
                ClipLen = 4;
            }
             else if (radius >1000)
            {
                coef = 1 - 40 / radius;
                ClipLen = 13;
            }
            else
            {
                coef = 0.97;
            }


            GraphPart gp = MapCalculate.DrawArrow(pCurve, pTrans, ClipLen, coef);
            gpCollections.Add(gp);
            return gpCollections;
        }
    }
}
