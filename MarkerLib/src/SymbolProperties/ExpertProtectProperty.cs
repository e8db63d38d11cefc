/*
 * Line symbol through up to 30 control points. Calculate builds a smoothed preview polyline from
 * the fixed points and the cursor. GetGraphParts traces the curve on screen as a run of short
 * straight pieces. It also builds a figure at the start point, aligned with the direction toward
 * the point 1/33 along the curve. MapCalculate.DrawArrow adds an arrow part. The start figure, the
 * traced line and the arrow are returned as three parts, in that order.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using MarkerLib;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class ExpertProtectProperty : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 30; }
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        /// <summary>
        /// With one fixed point, a straight segment to the cursor is returned. Otherwise a polyline
        /// through the points and the cursor is smoothed into curves.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCollection = ControlPoints;

            IPolyline pPolyline = null; IGeometry returnGeometry = null;

            if (pPointCollection.PointCount == 1)
            {
                IPoint pPointTmp = new PointClass();
                pPointTmp = pPointCollection.get_Point(0);

                pPolyline = new PolylineClass();
                pPolyline.FromPoint = pPointTmp;
                pPolyline.ToPoint = mouseMovePoint;


                returnGeometry = pPolyline;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPointCollection, mouseMovePoint);

                pPolyline.Smooth(0.0);
                returnGeometry = pPolyline;
            }
            return returnGeometry;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        /// <summary>
        /// geometry must be a curve and trans an IDisplayTransformation; both 'as' casts are used
        /// without a null check.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTrans = trans as IDisplayTransformation;
            GraphPartCollections gpCollection = new GraphPartCollections();

            ICurve curve = geometry as ICurve;
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gp2 = new GraphicsPath();
            GraphicsPath gpPen = new GraphicsPath();

            IPoint pStartPoint = curve.FromPoint;
            IPoint pEndPoint = curve.ToPoint;

            int xs, ys;
            int xe, ye;

            displayTrans.FromMapPoint(pStartPoint, out xs, out ys);
            displayTrans.FromMapPoint(pEndPoint, out xe, out ye);

            int xm, ym;
            // Screen length in points, enlarged by a third; it sets both the step count and the
            // arrow size.
            double tLen = displayTrans.ToPoints(curve.Length) * 4.0 / 3;

            IPoint pPoint;
            double x, y;
            Point p1 = Point.Empty, p2 = Point.Empty, pTmp;
            Point pp1, pp2;
            Point pp3, pPointEnd;
            double LTmp = (double)tLen * ratio / 70;
            if (LTmp < 4)
                LTmp = (double)4;

            // Size handed to DrawArrow: tLen·ratio/100, at least 2; tLen 300 at ratio 1 gives 3.
            double LTmp2 = (double)tLen * ratio / 100;
            if (LTmp2 < 2)
                LTmp2 = (double)2;

            // This gives about one step per 10 units of tLen, so tLen 200 gives 20 steps. Below
            // 10, n is 0, and the loop runs only once.
            int n = (int)(tLen / 10);

            // pTmp, the point 1/33 along the curve, sets the direction of the figure drawn at the
            // start.
            pPoint = new PointClass();
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / 33, true, pPoint);
            displayTrans.FromMapPoint(pPoint, out xm, out ym);
            pTmp = new Point(xm, ym);

            x = xs;
            y = ys;

            // The first sample is the start point itself, so the first figure has zero length.
            // Samples are counted in whole steps, so the last one lands exactly on 1.0.
            for (int k = 0; k <= n; k++)
            {
                double i = n > 0 ? (double)k / n : 0;
              
                pPoint = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPoint);
                displayTrans.FromMapPoint(pPoint, out xm, out ym);

                // Each piece joins the previous sample to the current one, cut to whole pixels.
                p1 = new Point((int)(x), (int)(y));
                p2 = new Point((int)(xm), (int)(ym));
                
                gpPen.StartFigure();
                gpPen.AddLine(p1, p2);
                gpPen.CloseFigure();

                x = xm; y = ym;
            }

            IPoint pTmpPoint = displayTrans.ToMapPoint(pTmp.X, pTmp.Y);

            Point EndPoint = new Point(xs, ys); //终点

            // lt is the screen distance from the start to pTmp, clamped to 20..40 pixels, and
            // scales the whole start figure; a distance of 12 becomes 20, and 55 becomes 40.
            double lt = Math.Sqrt((pTmp.X - xs) * (pTmp.X - xs) +
                        (pTmp.Y - ys) * (pTmp.Y - ys));
            if (lt < 20)
            {
                lt = 20;
            }
            else if (lt > 40)
            {
                lt = 40;
            }
            // The ref points p1 and p2 are overwritten here. Only p2 is read afterwards, as the
            // second point of the axis from (xs, ys) that every GetVertex call below uses.
            MarkerLib.Classes.ArrowCommonClass.CalLinePerpenPoints(EndPoint, pTmp, -lt , 0, ref p1, ref p2, true);
            // The angle is in degrees, as the PI/180 conversions show, and is measured in map
            // coordinates from the start point to the 1/33 point.
            double angle =MapCalculate.GetAngle(pStartPoint,pTmpPoint);
            //左右扇动
            double[] pPoints = ScreenCalculate.GetVertex(xs,ys,p2.X,p2.Y,xs,ys, lt/2, true);
            double[] pPoints2 = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, xs, ys, lt/2, false);
            // p1 and pTmp are the true and false results at the start, pp1 and pp2 those at p2,
            // each with offset lt/2. The run pp1, p1, pTmp, pp2, pp1 closes back on itself.
            p1 = new Point((int)pPoints[0], (int)pPoints[1]);
            pTmp = new Point((int)pPoints2[0], (int)pPoints2[1]);
            double[] pPointsEnd = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, p2.X, p2.Y, lt / 2, true);
            double[] pPointsTmp = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, p2.X, p2.Y, lt / 2, false);
            pp1 = new Point((int)pPointsEnd[0], (int)pPointsEnd[1]);
            pp2 = new Point((int)pPointsTmp[0], (int)pPointsTmp[1]);
            gp.StartFigure();
            gp.AddLines(new Point[] { pp1,p1,pTmp,pp2,pp1});
            // pp3 lies 0.7·lt from p2 along the angle and pPointEnd 0.3·lt from it; with lt 30
            // that is 21 and 9 pixels.
            x = p2.X + lt * 0.7 * Math.Cos(angle * Math.PI / 180);
            y =p2.Y - lt * 0.7 * Math.Sin(angle * Math.PI / 180);
            pp3 = new Point((int)x, (int)y);
            pPoints = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, pp3.X, pp3.Y, lt * 0.3, true);
            pPoints2 = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, pp3.X, pp3.Y,  lt*0.3, false);
            p1 = new Point((int)pPoints[0], (int)pPoints[1]);
            pTmp = new Point((int)pPoints2[0], (int)pPoints2[1]);

            x = p2.X + lt * 0.3 * Math.Cos(angle * Math.PI / 180);
            y = p2.Y - lt * 0.3 * Math.Sin(angle * Math.PI / 180);
            pPointEnd =  new Point((int)x,(int)y);

            pPointsEnd = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, pPointEnd.X, pPointEnd.Y, lt * 0.3, true);
            pPointsTmp = ScreenCalculate.GetVertex(xs, ys, p2.X, p2.Y, pPointEnd.X, pPointEnd.Y, lt * 0.3, false);
            pp1 = new Point((int)pPointsEnd[0], (int)pPointsEnd[1]);
            pp2 = new Point((int)pPointsTmp[0], (int)pPointsTmp[1]);
            gp.StartFigure();
            // p1 and pTmp now sit at pp3 and pp1, pp2 at pPointEnd, all offset by 0.3·lt. This run
            // gives three sides open on the pp3 side, and the next figure draws the middle line
            // from pp3 to pPointEnd.
            gp.AddLines(new Point[] { p1, pp1, pp2, pTmp });
            gp.StartFigure();
            gp.AddLine(pp3, pPointEnd);
            
            GraphPart gPart = new GraphPart();
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Line;
            gpCollection.Add(gPart);

            //添加画笔

            GraphPart gPenPart = new GraphPart();
            gPenPart.GPath = gpPen;
            gpCollection.Add(gPenPart);

            //添加箭头
            GraphPart arrowPart;
            // DrawArrow gets LTmp2 as its size together with 0.97, and its part is added last,
            // after the start figure and the traced line.
            arrowPart = MarkerLib.MapCalculate.DrawArrow(curve, displayTrans, LTmp2,0.97);

            gpCollection.Add(arrowPart);

            return gpCollection;
        }
    }
}
