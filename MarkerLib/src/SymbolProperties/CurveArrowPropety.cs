/*
 * Defines a curved arrow symbol with 2 to 10 control points. Calculate builds a smoothed polyline
 * through the control points and the mouse point. GetGraphParts draws the shaft as short screen
 * segments, then adds an arrowhead from MapCalculate.DrawArrow. The size and position of the
 * arrowhead depend on the on-screen length of the curve.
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
    /// 曲形箭头属性
    /// </summary>
    [Serializable]
    public class CurveArrowPropety : BaseProperty
    {        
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
        /// 计算图符，存储为Geometry格式
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection inPtc = this.ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeometry = null;

            // One control point gives an unsmoothed straight line to the mouse point; more points
            // are joined by PCToLine and then smoothed.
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

            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gpFill = new GraphicsPath();       //绘制曲线
            GraphicsPath gpFill1 = new GraphicsPath();

            IPoint pt1 = pCurve.FromPoint;
            IPoint ptn = pCurve.ToPoint;

            int x1, y1;
            pDT.FromMapPoint(pt1, out x1, out y1);
            int xn, yn;
            pDT.FromMapPoint(ptn, out xn, out yn);

            int fx1, fy1, fx2, fy2;
            
            #region 绘制直线部分
            
            // This is the curve length in pixels: ToPoints yields points, and the 4/3 factor
            // converts them to pixels at 96 dpi.
            double length = pDT.ToPoints(pCurve.Length) * 4 / 3;

            double width = length * ratio / 80;
            double lineWidth = length * ratio / 100;

            // s counts steps of about 10 pixels. The shaft is sampled at i/s for i = 1..s-3, so a
            // 200-pixel curve (s = 20) gets samples up to 17/20, and the last stretch is one
            // straight segment.
            int s = (int)(length / 10);

            double startX, startY;
            startX = (double)x1;
            startY = (double)y1;

            PointF fptS, fptE;

            for (int i = 1; i < s - 2; i++)
            {
                double d = (double)i / (double)s;

                IPoint ptMove = new PointClass();
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, d, true, ptMove);
                pDT.FromMapPoint(ptMove, out fx2, out fy2);

                     fptS = new PointF((float) startX, (float) startY);
                     fptE = new PointF((float)fx2, (float)fy2);
               
                     gpFill.StartFigure();
                     gpFill.AddLine(fptS, fptE);
                     gpFill.CloseFigure();
                     startX = fx2;
                     startY = fy2;
                
            }

             // Closes the shaft with a straight segment to the end point, drawn from the last
             // sample, or from the start point when the loop did not run.
             fptS = new PointF((float)startX, (float)startY);
             fptE = new PointF((float)xn, (float)yn);

             gpFill.StartFigure();
             gpFill.AddLine(fptS, fptE);
             gpFill.CloseFigure();
             GraphPart gpTemp;
             gpTemp = new GraphPart();
             gpTemp.GPath = gpFill;
             gpTemp.GType = enumGraphType.Line;
             gpc.Add(gpTemp);


             #endregion
             #region 画箭头部分
             lineWidth = length * ratio / 100;
             double lineL = 0d;

             // The arrow fraction and width depend on the screen length. At 200 pixels, lineL = 1
             // - 12/200 = 0.94 and the width is 4. At 2000 pixels, lineL = 1 - 40/2000 = 0.98 and
             // the width is 13.
             if (length < 400)
             {
                 lineL = 1 - 12 / length;
                 lineWidth = 4d;
             }
             else if (length > 1000)
             {
                 lineL = 1 - 40d / length;
                 lineWidth = 13d;
             }
             else
             {
                 // Between 400 and 1000 pixels the fraction is fixed at 0.97 and the width stays
                 // length·ratio/100, which is 5 at 500 pixels with ratio 1.
                 lineL = 0.97;
             }
        
             
            // DrawArrow receives the curve, the transformation, the width and the fraction; its
            // part is tagged Fill and added after the shaft line.
            GraphPart gpArrow = MapCalculate.DrawArrow(pCurve, pDT, lineWidth, lineL);
            gpArrow.GType = enumGraphType.Fill;
            gpc.Add(gpArrow);
            #endregion



            return gpc;
        }

       
    }
}
