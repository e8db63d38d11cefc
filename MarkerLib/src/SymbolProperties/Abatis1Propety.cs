/*
 * Defines a line symbol that takes 2 to 30 control points. Calculate turns the control points and
 * the mouse point into a smoothed polyline in map units. GetGraphParts then resamples that curve
 * on screen in steps of about 10 pixels. It returns one path of short tick strokes and one path of
 * the line itself.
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
    /// 军用设施属性
    /// </summary>
    [Serializable]
    public class Abatis1Propety : BaseProperty
    {
        /// <summary>
        /// 控制点最大数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 30;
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

            // A single control point yields a straight line to the mouse point without smoothing;
            // two or more points go through MapCalculate.PCToLine and are then smoothed by
            // Smooth(0).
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
        /// This symbol builds no geometry from a screen point and returns null.
        /// </summary>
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
            ISegmentCollection pSegments = (ISegmentCollection)geometry;

            GraphicsPath gp = new GraphicsPath();           //绘制间插短线
            GraphicsPath gpFill = new GraphicsPath();       //绘制直线

            IPoint pt1 = pCurve.FromPoint;
            IPoint ptn = pCurve.ToPoint;

            int x1, y1;
            pDT.FromMapPoint(pt1, out x1, out y1);
            int xn, yn;
            pDT.FromMapPoint(ptn, out xn, out yn);
            int ptAngle = (int)(MapCalculate.GetAngle(pt1, ptn));

            int fx1, fy1, fx2, fy2;

            // ToPoints gives the curve length in points; the 4/3 factor (96/72) turns that into
            // pixels at 96 dpi.
            double length = pDT.ToPoints(pCurve.Length) * 4 / 3;

            // s is the number of sample steps of roughly 10 pixels. A 300-pixel curve gives s =
            // 30, samples at i = 1..29 and ticks at i = 3, 6, ..., 27, nine in all. With s of 1 or
            // less the loop is skipped and only the closing line from start to end is drawn.
            int s = (int)(length / 10);

            double valueX = (double)x1, valueY = (double)y1;

            PointF fPt1, fPt2;

            double scale = 0;
            
            for (int i = 1; i < s; i++)
            {
                
                scale = (double)i / (double)s;

                IPoint ptMove = new PointClass();
                // QueryPoint with asRatio true reads i/s as a fraction of the curve length, so the
                // samples are spread evenly along the smoothed curve.
                pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, scale, true, ptMove);
                pDT.FromMapPoint(ptMove, out fx2, out fy2);
                
                fPt1 = new PointF((float)valueX, (float)valueY);
                fPt2 = new PointF((float)fx2, (float)fy2);

                gpFill.StartFigure();
                gpFill.AddLine(fPt1, fPt2);
                gpFill.CloseFigure();

                // IEEERemainder(i, 3) is zero only for multiples of 3, so a tick pair is added
                // every third step.
                if (System.Math.IEEERemainder(i, 3) == 0)
                {
                    IPoint ptMove1 = new PointClass();
                    pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, scale, true, ptMove1);
                    pDT.FromMapPoint(ptMove1, out fx2, out fy2);
                    fPt1 = new PointF((float)fx2, (float)fy2);

                    // The second base point sits half a step back along the curve, at (i - 0.5)/s.
                    scale = (i - 0.5) / s;
                    IPoint ptMove2 = new PointClass();
                    pCurve.QueryPoint(esriSegmentExtension.esriNoExtension, scale, true, ptMove2);
                    pDT.FromMapPoint(ptMove2, out fx2, out fy2);
                    fPt2 = new PointF((float)fx2, (float)fy2);
                    //绘制间插的点
                    double[] dPt;
                    // GetVertex gets the chord from fPt1 to fPt2, a base point and the distance
                    // 8·ratio; each returned point is joined to its own base point as a separate
                    // figure in gp.
                    dPt = ScreenCalculate.GetVertex((double)fPt1.X, (double)fPt1.Y, (double)fPt2.X, (double)fPt2.Y,
                        (double)fPt1.X, (double)fPt1.Y, 8 * ratio, false);
                    PointF lineTempPt1 = new PointF((float)dPt[0], (float)dPt[1]);

                    dPt = ScreenCalculate.GetVertex((double)fPt1.X, (double)fPt1.Y, (double)fPt2.X, (double)fPt2.Y,
                       (double)fPt2.X, (double)fPt2.Y, 8 * ratio, false);
                    PointF lineTempPt2 = new PointF((float)dPt[0], (float)dPt[1]);

                    gp.StartFigure();
                    gp.AddLine(lineTempPt1, fPt1);

                    gp.StartFigure();
                    gp.AddLine(lineTempPt2, fPt2);
                }

                //绘完一轮终点要变化
                valueX = fx2;
                // valueX and valueY take fx2 and fy2 as last written; on tick steps that is the
                // half-step point at (i - 0.5)/s, so the next line segment starts there.
                valueY = fy2;

            }

            //加上最后一根线
            fPt1 = new PointF((float)valueX, (float)valueY);
            // The loop stops short of the end, so this segment joins the last sample to the
            // curve's screen end point.
            fPt2 = new PointF((float)xn, (float)yn);
            gpFill.StartFigure();
            gpFill.AddLine(fPt1, fPt2);
            gpFill.CloseFigure();

            GraphPart gpTemp1;
            gpTemp1 = new GraphPart();
            gpTemp1.GPath = gp;
            gpTemp1.GType = enumGraphType.Line;
            // The parts go in the order ticks first, then the main line.
            gpc.Add(gpTemp1);

            GraphPart gpTemp2;
            gpTemp2 = new GraphPart();
            gpTemp2.GPath = gpFill;

            gpc.Add(gpTemp2);

            return gpc;
        }

    }
}
