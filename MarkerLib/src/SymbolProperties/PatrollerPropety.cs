/*
 * Defines a line symbol with 2 to 10 control points, built as a smoothed polyline. GetGraphParts
 * samples the curve on screen about every 10 pixels and draws it in two halves. The halves leave a
 * gap between 48% and 52% of the curve, where a circle holding an open chevron is placed. At each
 * end a short stroke and an arc from MapCalculate.GetArcGraphicsPath are added. The circle and
 * chevron form one Line part, and the curve, end strokes and arcs form another.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 巡逻警戒属性
    /// </summary>
    [Serializable]
    public class PatrollerPropety : BaseProperty
    {
        
        /// <summary>
        /// 控制点最大数
        /// </summary>
        public override int MaxPointCount
        {
            get 
            {
                return 10;
            }
        }

        /// <summary>
        /// 控制点最小数
        /// </summary>
        public override int MinPointCount
        {
            get 
            {
                return 2;
            }
        }

        /// <summary>
        /// 计算图符，存储为Geometry格式
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection inPtc = this.ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeometry = null;

            // A single control point gives a straight line to the mouse point; more points are
            // joined by PCToLine and then smoothed.
            if (inPtc.PointCount == 1)
            {
                IPoint pPt1 = new PointClass();
                pPt1 = inPtc.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = pPt1;
                pPolyline.ToPoint = mouseMovePoint;
                pGeometry = pPolyline as IGeometry;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(inPtc, mouseMovePoint);
                pPolyline.Smooth(0);
                pGeometry = pPolyline as IGeometry;
            }
            return pGeometry;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        /// <summary>
        /// 生成屏幕图形，存储为Path格式
        /// </summary>
        /// <param name="geometry">数据格式为线的图符</param>
        /// <param name="trans">坐标转换</param>
        /// <param name="ratio">线性缩放比（实际大小相对于符号库中的建议大小）</param>
        /// <returns>图形信息</returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation pDT = trans as IDisplayTransformation;
            GraphPartCollections gpc = new GraphPartCollections();

            ICurve pCurve = geometry as ICurve;

            GraphicsPath gp = new GraphicsPath();           //绘制圆和箭头
            GraphicsPath gpFill = new GraphicsPath();
            GraphicsPath gpFill1 = new GraphicsPath();      //绘制曲线和两端弧线

            IPoint pt1 = pCurve.FromPoint;
            IPoint ptn = pCurve.ToPoint;

            int x1, y1;
            pDT.FromMapPoint(pt1, out x1, out y1);
            int xn, yn;
            pDT.FromMapPoint(ptn, out xn, out yn);

            int fx1, fy1, fx2, fy2;

            //绘制直线部分，移动、机动、直线
            double length = pDT.ToPoints(pCurve.Length) * 4 / 3;
            double width = length * ratio / 30;
            if (width < 4)
                width = 4;

            // s counts steps of about 10 screen pixels; the length is in pixels through ToPoints
            // and the 96/72 factor.
            int s = (int)(length / 10);

            double startX, startY;
            startX = (double)x1;
            startY = (double)y1;

            PointF fPt1, fPt2;
            PointF lineS, lineE, tmpPt1, tmpPt2, tmpPt3, tmpPt4;

            // The fraction grows in steps of 1/s up to 0.48. For a 200-pixel curve (s = 20) it
            // visits about 0.05, 0.10, ..., 0.45, and fPt1 ends at the 0.45 point.
            for (double i = (1d / (double)s); i <= 0.48; i = i + (1d / (double)s))
            {
                IPoint ptMove = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, ptMove);
                pDT.FromMapPoint(ptMove, out fx2, out fy2);
          
                lineS = new PointF((float)startX, (float)startY);
                lineE = new PointF((float)fx2, (float)fy2);
                gpFill1.StartFigure();
                gpFill1.AddLine(lineS, lineE);
                gpFill1.CloseFigure();

                startX = fx2;
                startY = fy2;
                
            }

            // fPt1 is the last sample of the first half, or the start point when no sample falls
            // at or below 0.48.
            fPt1 = new PointF((float)startX, (float)startY);

            IPoint ptMoveReverse = new PointClass();
            // fPt2 is fixed at 52% of the curve, so the gap runs from fPt1 to this point.
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.52, true, ptMoveReverse);
            pDT.FromMapPoint(ptMoveReverse, out fx2, out fy2);
            startX = fx2;
            startY = fy2;
            fPt2 = new PointF((float)startX, (float)startY);

            // The second half starts at 0.52 itself, so its first line has zero length; for s = 20
            // it then samples 0.57 through 0.97.
            for (double i = 0.52; i < 1; i = i + (1d / (double)s))
            {
                IPoint ptMove = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, ptMove);
                pDT.FromMapPoint(ptMove, out fx2, out fy2);

                lineS = new PointF((float)startX, (float)startY);
                lineE = new PointF((float)fx2, (float)fy2);
                gpFill1.StartFigure();
                gpFill1.AddLine(lineS, lineE);
                gpFill1.CloseFigure();

                startX = fx2;
                startY = fy2;
            }
            // Joins the end point to the last sample of the second half.
            lineS = new PointF((float)xn, (float)yn);
            lineE = new PointF((float)fx2, (float)fy2);
            gpFill1.StartFigure();
            gpFill1.AddLine(lineS, lineE);
            gpFill1.CloseFigure();

            //绘制箭头图形
            double dis = Math.Sqrt((double)((fPt1.X - fPt2.X) * (fPt1.X - fPt2.X)
                                                   + (fPt1.Y - fPt2.Y) * (fPt1.Y - fPt2.Y)));
            // The circle is centred on the midpoint of the gap chord, and its diameter equals the
            // chord. On a straight 200-pixel line from 0.45 to 0.52 that is about 14 pixels.
            double ox = (fPt1.X + fPt2.X) / 2, oy = (fPt1.Y + fPt2.Y) / 2;
            PointF center;
            center = new PointF((float)ox, (float)oy);


            gp.StartFigure();
            gp.AddEllipse((float)(ox - dis / 2), (float)(oy - dis / 2), (float)dis, (float)dis);
            gp.CloseFigure();

            //上边的三角
            ox = (fPt1.X + center.X) / 2;
            oy = (fPt1.Y + center.Y) / 2;

            double[] pts;
            // width is the height of an equilateral triangle with side dis/2; it is reused for the
            // chevron and for both end strokes.
            width = (dis / 2) * Math.Sqrt(3) / 2f;

            // GetVertex gets the gap chord, a point midway between one chord end and the centre,
            // and width. The two results become the ends of the chevron, and the centre is its
            // tip.
            pts = ScreenCalculate.GetVertex((double)fPt1.X, (double)fPt1.Y, (double)fPt2.X, (double)fPt2.Y,
                                                       ox, oy, width, true);
            PointF ptStart = new PointF((float)pts[0], (float)pts[1]);

            ox = (fPt2.X + center.X) / 2;
            oy = (fPt2.Y + center.Y) / 2;

            pts = ScreenCalculate.GetVertex((double)fPt1.X, (double)fPt1.Y, (double)fPt2.X, (double)fPt2.Y,
                                                   ox, oy, width, true);

            PointF ptEnd = new PointF((float)pts[0], (float)pts[1]);

            gp.StartFigure();
            // The chevron is an open figure: no CloseFigure follows, so no side joins ptEnd back
            // to ptStart.
            gp.AddLines(new PointF[] { ptStart, center, ptEnd });

            //弧线
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.02, true, ptMoveReverse);
            pDT.FromMapPoint(ptMoveReverse, out fx2, out fy2);

            pts = ScreenCalculate.GetVertex((double)x1, (double)y1, (double)fx2, (double)fy2,
                                          (double)x1, (double)y1, width, true);

            tmpPt1 = new PointF((float)pts[0], (float)pts[1]);

            pts = ScreenCalculate.GetVertex((double)x1, (double)y1, (double)fx2, (double)fy2, (double)fx2, (double)fy2, width, true);

            tmpPt2 = new PointF((float)pts[0], (float)pts[1]);

            gpFill1.StartFigure();
            gpFill1.AddLine(tmpPt1, tmpPt2);
            gpFill1.CloseFigure();

            tmpPt3 = new PointF(x1, y1);
            // The arc path from the start point to tmpPt1 is appended without connecting it to the
            // previous figure.
            gpFill1.AddPath(MapCalculate.GetArcGraphicsPath(pDT, tmpPt3, tmpPt1), false);

            //下边的线
            pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.98, true, ptMoveReverse);
            pDT.FromMapPoint(ptMoveReverse, out fx2, out fy2);

            pts = ScreenCalculate.GetVertex((double)xn, (double)yn, (double)fx2, (double)fy2,
                                      (double)xn, (double)yn, width, true);

            tmpPt1 = new PointF((float)pts[0], (float)pts[1]);

            pts = ScreenCalculate.GetVertex((double)xn, (double)yn, (double)fx2, (double)fy2, (double)fx2, (double)fy2, width, true);

            tmpPt2 = new PointF((float)pts[0], (float)pts[1]);

            gpFill1.StartFigure();
            gpFill1.AddLine(tmpPt1, tmpPt2);
            gpFill1.CloseFigure();

            tmpPt4 = new PointF((float)xn, (float)yn);

            gpFill1.AddPath(MapCalculate.GetArcGraphicsPath(pDT, tmpPt4, tmpPt1), false);

            GraphPart gpTempLine;
            gpTempLine = new GraphPart();
            gpTempLine.GPath = gp;
            gpTempLine.GType = enumGraphType.Line;
            // gp (circle and chevron) is added before gpFill1 (curve and end marks), and both are
            // added as Line parts.
            gpc.Add(gpTempLine);

            GraphPart gpTemp;
            gpTemp = new GraphPart();
            gpTemp.GPath = gpFill1;
            gpTemp.GType = enumGraphType.Line;
            gpc.Add(gpTemp);

            return gpc;
        }
    }
}
