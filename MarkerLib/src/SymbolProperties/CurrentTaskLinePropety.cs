/*
 * Defines a line symbol drawn through up to 10 control points. Calculate turns the fixed points
 * plus the current mouse position into a smoothed polyline. GetGraphParts converts that curve into
 * screen-space GraphicsPath parts. The curve is sampled at regular fractions of its length and
 * traced as separated dashes, except for a gap between 6/13 and 7/13 of its length. Across that
 * gap, three pairs of short strokes are laid along the chord. The strokes and the dashes come back
 * as two separate line parts.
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
    /// <summary>
    /// MinPointCount and MaxPointCount return fixed limits of 2 and 10; nothing in this class
    /// checks them.
    /// </summary>
    [Serializable]
    public class CurrentTaskLinePropety : BaseProperty
    {
        /// <summary>
        /// 最大点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 10;
            }
        }
        /// <summary>
        /// 最小点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="pActiveView">显示区</param>
        /// <param name="mouseMovePoint">鼠标移动点</param>
        /// <returns></returns>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // mouseMovePoint is passed separately and acts as the next point, not yet fixed in
            // ControlPoints.
            IPointCollection pPointCollection = ControlPoints;

            IPolyline pPolyline = null; IGeometry returnGeometry = null;

            // With one fixed point there is nothing to smooth, so a straight rubber-band segment
            // to the cursor is returned.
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

                // Smoothing replaces the straight segments with curves through the same vertices,
                // so the drawn line has no corners at the clicks.
                pPolyline.Smooth(0.0);
                returnGeometry = pPolyline;
            }
            return returnGeometry;
        }

        /// <summary>
        /// Screen-coordinate input is not handled by this symbol; callers get null.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        /// <summary>
        /// geometry must be a curve and trans an IDisplayTransformation, because both 'as' casts
        /// are used without a null check.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation displayTrans = trans as IDisplayTransformation;
            GraphPartCollections gpCollection = new GraphPartCollections();

            ICurve curve = geometry as ICurve;
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gpPen = new GraphicsPath();


            IPoint pStartPoint = curve.FromPoint;
            IPoint pEndPoint = curve.ToPoint;

            int xs, ys;
            int xe, ye;

            displayTrans.FromMapPoint(pStartPoint, out xs, out ys);
            displayTrans.FromMapPoint(pEndPoint, out xe, out ye);

            int xm, ym;
            // Screen length of the curve in points, enlarged by a third; a curve 150 points long
            // gives mSize 200.
            double mSize = displayTrans.ToPoints(curve.Length) * 4.0 / 3;
            double angle = 0;

            IPoint pTmpPoint, pPoint;
            double x, y;
            PointF pStart, pEnd, pTmp, pEnd1;
            PointF pp1, pp2;
            PointF pp3, pp4;

            float LTmp = (float)mSize * ratio / 100;

            if (LTmp < 4)
                LTmp = 4;

            double LTmp1 = mSize * ratio / 80;

            if (LTmp1 < 2)
                LTmp = 2;
            
            // About one dash per 10 units of mSize: mSize 200 gives n = 20, a step of 0.05 of the
            // curve length.
            int n = (int)(mSize / 10);
            
            // x and y hold the previous sample in screen pixels, starting at the curve's start
            // point.
            x = xs;
            y = ys;

            double i = (1.0 / n);

            // First run samples 1/n, 2/n, ... while not past 6/13 (about 0.46); with n = 20 that
            // is 0.05 to 0.45, nine dashes.
            for (; i <= 6.0 / 13; i += 1.0 / n )
            {
                pPoint = new PointClass();
                // With asRatio true, i is a fraction of the curve length; esriNoExtension keeps
                // the point on the curve.
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPoint);
                displayTrans.FromMapPoint(pPoint, out xm, out ym);

                pStart = new PointF((float)(x), (float)(y));
                pEnd = new PointF((float)(xm), (float)(ym));

                angle = MapCalculate.GetAngle2(displayTrans, pStart, pEnd);

                // Moving each dash start 2·ratio along the travel direction leaves a gap before
                // the dash; the sine term is subtracted because screen Y grows downward.
                pStart.X += (float)(2.0 * ratio * Math.Cos(angle * Math.PI / 180));
                pStart.Y -= (float)(2.0 * ratio * Math.Sin(angle * Math.PI / 180));

                gpPen.StartFigure();
                gpPen.AddLine(pStart, pEnd);
                gpPen.CloseFigure();

                x = xm; y = ym;
                
            }

            // pTmp is the last sample before the gap and the start of the chord the strokes are
            // laid on.
            pTmp = new PointF((float)x, (float)y);

            pPoint = new PointClass();
            // pEnd1, the point at 7/13 of the length, ends the gap; the second run of dashes
            // starts from it.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 7.0 / 13, true, pPoint);
            displayTrans.FromMapPoint(pPoint, out xm, out ym);

            x = xm;
            y = ym;

            pEnd1 = new PointF((float)x, (float)y);

            // 71/130 is one 130th past 7/13 (70/130), so the first dash after the gap is short;
            // later samples advance by 1/n while below 1.0.
            i = 71.0 / 130;

            for (; i < 1.0; i += 1.0 / n)
            {
                pPoint = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPoint);
                displayTrans.FromMapPoint(pPoint, out xm, out ym);

                pStart = new PointF((float)x, (float)y);
                pEnd = new PointF((float)xm, (float)ym);

                angle = MapCalculate.GetAngle2(displayTrans, pStart, pEnd);
                pStart.X += (float)(2.0 * ratio * Math.Cos(angle * Math.PI / 180));
                pStart.Y -= (float)(2.0 * ratio * Math.Sin(angle * Math.PI / 180));

                gpPen.StartFigure();
                gpPen.AddLine(pStart, pEnd);
                gpPen.CloseFigure();

                x = xm; y = ym;
            }


            angle = MapCalculate.GetAngle2(displayTrans, pTmp, pEnd1);
            // lt is the straight screen distance across the gap; the strokes sit at sevenths of
            // it, and lt/14 is the offset passed to GetVertex.
            double lt = Math.Sqrt((pTmp.X - pEnd1.X)*(pTmp.X - pEnd1.X) + 
                (pTmp.Y - pEnd1.Y) * (pTmp.Y - pEnd1.Y));
            LTmp1 = lt / 14;

            // Marks at 1/7 and 2/7 along the chord from pTmp toward pEnd1; GetVertex is called
            // with true and false at each mark.
            x = pTmp.X + lt / 7 * Math.Cos(angle * Math.PI/180);
            y = pTmp.Y - lt / 7 * Math.Sin(angle * Math.PI/180);

            double x1 = pTmp.X + (double)lt * 2 / 7 * Math.Cos((double)angle * Math.PI / 180);
            double y1 = pTmp.Y - (double)lt * 2 / 7 * Math.Sin((double)angle * Math.PI / 180);
            double[] pPoints = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x, y, LTmp1, true);
            double[] pPoints2 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x, y, LTmp1, false);
            double[] pPoints3 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x1, y1, LTmp1, true);
            double[] pPoints4 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x1, y1, LTmp1, false);
            pp1 = new PointF((float)pPoints[0], (float)pPoints[1]);
            pp2 = new PointF((float)pPoints2[0], (float)pPoints2[1]);
            pp3 = new PointF((float)pPoints3[0], (float)pPoints3[1]);
            pp4 = new PointF((float)pPoints4[0], (float)pPoints4[1]);

            gp.StartFigure();        
            // pp1 (first mark, true) is joined to pp4 (second mark, false), and pp2 to pp3 the
            // other way round, each as its own figure.
            gp.AddLine(pp1, pp4);
            gp.CloseFigure();
            gp.StartFigure();          
            gp.AddLine(pp2, pp3);
            gp.CloseFigure();          

            // Second pair between the 3/7 and 4/7 marks, built the same way.
            x = pTmp.X + lt * 3 / 7 * Math.Cos(angle * Math.PI / 180);
            y = pTmp.Y - lt * 3 / 7 * Math.Sin(angle * Math.PI / 180);

            x1 = pTmp.X + lt * 4 / 7 * Math.Cos(angle * Math.PI / 180);
            y1 = pTmp.Y - lt * 4 / 7 * Math.Sin(angle * Math.PI / 180);
            pPoints = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x, y, LTmp1, true);
            pPoints2 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x, y, LTmp1, false);
            pPoints3 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x1, y1, LTmp1, true);
            pPoints4 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x1, y1, LTmp1, false);
            pp1 = new PointF((float)pPoints[0], (float)pPoints[1]);
            pp2 = new PointF((float)pPoints2[0], (float)pPoints2[1]);
            pp3 = new PointF((float)pPoints3[0], (float)pPoints3[1]);
            pp4 = new PointF((float)pPoints4[0], (float)pPoints4[1]);

            gp.StartFigure();            
            gp.AddLine(pp1, pp4);
            gp.CloseFigure();
            gp.StartFigure();        
            gp.AddLine(pp2, pp3);
            gp.CloseFigure();           

            // Third pair between 5/7 and 6/7, which leaves an empty seventh of lt at each end and
            // between the pairs.
            x = pTmp.X + lt * 5 / 7 * Math.Cos(angle * Math.PI / 180);
            y = pTmp.Y - lt * 5 / 7 * Math.Sin(angle * Math.PI / 180);

             x1 = pTmp.X + lt * 6 / 7 * Math.Cos(angle * Math.PI / 180);
             y1 = pTmp.Y - lt * 6 / 7 * Math.Sin(angle * Math.PI / 180);
            pPoints = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x, y, LTmp1, true);
            pPoints2 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x, y, LTmp1, false);
            pPoints3 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x1, y1, LTmp1, true);            
            pPoints4 = ScreenCalculate.GetVertex(pTmp.X, pTmp.Y, pEnd1.X, pEnd1.Y, x1, y1, LTmp1, false);            
            pp1 = new PointF((float)pPoints[0], (float)pPoints[1]);
            pp2 = new PointF((float)pPoints2[0], (float)pPoints2[1]);
            pp3 = new PointF((float)pPoints3[0], (float)pPoints3[1]);
            pp4 = new PointF((float)pPoints4[0], (float)pPoints4[1]);

            gp.StartFigure();
            gp.AddLine(pp1, pp4);
            gp.CloseFigure();
            gp.StartFigure();
            gp.AddLine(pp2, pp3);
            gp.CloseFigure();

            // The strokes (gp) go first and the dashed line (gpPen) second, both as line parts.
            GraphPart gPart = new GraphPart();
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Line;
            gpCollection.Add(gPart);

            GraphPart gPenPart = new GraphPart();
            gPenPart.GPath = gpPen;
            gPenPart.GType = enumGraphType.Line;
            gpCollection.Add(gPenPart);

            return gpCollection;
        }
    }
}
