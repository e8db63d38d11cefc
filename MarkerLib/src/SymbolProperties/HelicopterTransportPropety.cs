/*
 * Builds and draws a route symbol from up to ten control points. Calculate yields a straight
 * preview segment while one point is fixed, and otherwise a smoothed polyline through the fixed
 * points and the mouse. GetGraphParts samples the curve into screen segments before and after a
 * gap near its middle, and places a crossed pair of strokes and a four-sided outline beside that
 * gap. It then adds an arrowhead sized by the curve's screen length and returns two line parts
 * followed by the arrow part.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using MarkerLib.Classes;
using System.Drawing;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using MarkerLib.SymbolProperties;

/**===================================
 * 直升机输送相关属性和方法
 * *************************************/
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class HelicopterTransportPropety : BaseProperty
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

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection PCPoints = this.ControlPoints;
            IPolyline tPolyLine = null;
            IGeometry geometry = null;
            // One fixed point gives a straight preview segment to the mouse; otherwise PCToLine
            // joins all the points, and Smooth(0) curves the result.
            if (PCPoints.PointCount == 1)
            {
                IPoint pPoint = new PointClass();
                pPoint = PCPoints.get_Point(0);
                tPolyLine = new PolylineClass();
                tPolyLine.FromPoint = pPoint;
                tPolyLine.ToPoint = mouseMovePoint;
                geometry = tPolyLine;
            }
            else
            {
                tPolyLine = MapCalculate.PCToLine(PCPoints, mouseMovePoint);

                //平滑
                tPolyLine.Smooth(0);
                geometry = tPolyLine;
            }
            return geometry;
        }
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            // Screen-coordinate input is not supported, so null is returned.
            return null;
        }
        /// <summary>
        /// 输送直升机绘制
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // Treats geometry as an ICurve; everything drawn is in screen pixels obtained through
            // FromMapPoint.
            IDisplayTransformation pDis = trans as IDisplayTransformation;
            GraphPartCollections gParts = new GraphPartCollections();
            ICurve pLine = geometry as ICurve;

            GraphicsPath gp = new GraphicsPath();
            GraphicsPath paths = new GraphicsPath();
            GraphicsPath pathss = new GraphicsPath();
            IPoint FromPoint = pLine.FromPoint;
            IPoint ToPoint = pLine.ToPoint;
            int tXO, tYO, tX, tY;
            pDis.FromMapPoint(FromPoint, out tXO, out tYO);
            pDis.FromMapPoint(ToPoint, out tX, out tY);
            double width;
            double x, y;
            PointF begin, end,pTail,middle;
            // width is the curve length in points scaled by 4/3; every size below is derived from
            // it and from ratio.
            width = pDis.ToPoints(pLine.Length) * 4 / 3;//获取长度
            double radius = width * ratio / 35;//线的左右间距
            double r = width * ratio / 18;//箭头宽度
            if (radius < 4) radius = 4;//箭头前端的宽度
            double gap_r = width * ratio / 80;//前端箭头宽度
            if (gap_r < 2) radius = 2;

            // The sampling step is 1/iPointCount, one sample per 2 units of width. Width 300 gives
            // a step of 1/150, so the first loop draws about 70 segments up to 7/15 of the curve.
            int iPointCount = (int)(width / 2);// 获取第二次绘制线的点数

            x = (double)tXO;
            y = (double)tYO;
            

            // Each sample becomes a separate closed two-point figure, chained from the previous
            // sample.
            for (double pos = 1.0 / iPointCount; pos <= 7.0 / 15; pos = pos + 1.0 / iPointCount)
            {
                IPoint pTemp = new PointClass();
                pLine.QueryPoint(esriSegmentExtension.esriNoExtension, pos, true, pTemp);
                pDis.FromMapPoint(pTemp, out tX, out tY);
                begin = new PointF((float)x, (float)y);
                end = new PointF((float)tX, (float)tY);
                paths.StartFigure();
                paths.AddLine(begin, end);
                paths.CloseFigure();
                x = (double)tX;
                y = (double)tY;
            }
            // begin is the last sample before the gap, near 7/15 of the curve, and end is the
            // point at 4/7; the figure is built between them.
            begin = new PointF((float)x, (float)y);
            //计算前端箭头
            IPoint tempPoint = new PointClass();
            pLine.QueryPoint(esriSegmentExtension.esriNoExtension, 4.0 / 7, true, tempPoint);
            pDis.FromMapPoint(tempPoint, out tX, out tY);
            x = (double)tX;
            y = (double)tY;
            end = new PointF((float)x, (float)y);
            // The second run starts from the 4/7 point, so its first segment bridges 4/7 to 0.6.
            // The line then continues to the last sample below 1, which leaves the gap only
            // between begin and end.
            for (double pos = 0.6; pos < 1; pos = pos + 1.0 / iPointCount)
            {
                IPoint pTemp = new PointClass();
                pLine.QueryPoint(esriSegmentExtension.esriNoExtension, pos, true, pTemp);
                pDis.FromMapPoint(pTemp, out tX, out tY);
                pTail = new PointF((float)x, (float)y);
                middle = new PointF((float)tX, (float)tY);
                paths.StartFigure();
                paths.AddLine(pTail, middle);
                paths.CloseFigure();
                x = (double)tX;
                y = (double)tY;
            }
            
            //箭头底部两点
            double[] d=ScreenCalculate.GetVertex(begin.X,begin.Y,end.X,end.Y,begin.X,begin.Y,radius,true);
            // Offsets of radius and radius*2 are taken from the begin-end line at begin and at
            // end, all on the same side (true).
            double[] d11=ScreenCalculate.GetVertex(begin.X,begin.Y,end.X,end.Y,begin.X,begin.Y,radius*2,true);
            PointF pBarb = new PointF((float)d[0], (float)d[1]);
            PointF pTail1 = new PointF((float)d11[0], (float)d11[1]);
            //箭头开口两点
            double[] d1 = ScreenCalculate.GetVertex(begin.X, begin.Y, end.X, end.Y, end.X, end.Y, radius, true);
            double[] d22 = ScreenCalculate.GetVertex(begin.X, begin.Y, end.X, end.Y, end.X, end.Y, radius * 2, true);
            PointF pShared = new PointF((float)d1[0], (float)d1[1]);
            PointF pTail2 = new PointF((float)d22[0], (float)d22[1]);
            // The two strokes swap offsets from one end to the other, radius to radius*2 and
            // radius*2 to radius, so together they form an X.
            gp.StartFigure();
            gp.AddLine(pBarb, pTail2);
            gp.StartFigure();
            // After this stroke, pShared is replaced by the stroke's midpoint, which anchors the
            // joining line drawn last.
            gp.AddLine(pTail1, pShared);
            //开口方向的点
            pShared = new PointF((pTail1.X + pShared.X) / 2, (pTail1.Y + pShared.Y) / 2);
            //将屏幕坐标转换成地图坐标
            IPoint Gpoint1 = pDis.ToMapPoint((int)begin.X, (int)begin.Y);
            IPoint Gpoint2 = pDis.ToMapPoint((int)end.X, (int)end.Y);
            //求得终点与始点的角度
            double angle = MapCalculate.GetAngle(Gpoint1, Gpoint2);
            //画箭头
            if (angle == 90)
            {
                // Only an exact 90 or 270 is swapped; other angles pass through unchanged.
                angle = 270;
            }
            else if (angle == 270)
            {
                angle = 90;
            }
            // radius and r are reused here. radius, now width*ratio/23, sets the outline's
            // offsets, and r becomes the pixel length of the gap.
            radius = width * ratio / 23;//前两端箭头的长度
            r = Math.Sqrt(((begin.X - end.X) * (begin.X - end.X) + (begin.Y - end.Y) * (begin.Y - end.Y)));//中间大端箭头长度
            // The outline's two cross-sections sit at 0.3 and 0.7 of the gap from begin, offset by
            // radius and radius*1.5 on the side opposite the X (false). Screen y subtracts the
            // sine term because map angles assume y grows upward.
            x = begin.X + r *0.3* Math.Cos(angle * Math.PI / 180);
            y = begin.Y - r*0.3 * Math.Sin(angle * Math.PI / 180);
            middle = new PointF((float)x, (float)y);
            //两两点计算直线上垂线两点
            d=ScreenCalculate.GetVertex(begin.X,begin.Y,end.X,end.Y,middle.X,middle.Y,radius,false);
            d11 = ScreenCalculate.GetVertex(begin.X, begin.Y, end.X, end.Y, middle.X, middle.Y, radius*1.5, false);
            pBarb = new PointF((float)d[0], (float)d[1]);
            pTail1 = new PointF((float)d11[0], (float)d11[1]);
            x = begin.X + r *0.7* Math.Cos(angle * Math.PI / 180);
            y = begin.Y - r*0.7 * Math.Sin(angle * Math.PI / 180);
            middle = new PointF((float)x, (float)y);

            d = ScreenCalculate.GetVertex(begin.X, begin.Y, end.X, end.Y, middle.X, middle.Y, radius, false);
            d11 = ScreenCalculate.GetVertex(begin.X, begin.Y, end.X, end.Y, middle.X, middle.Y, radius * 1.5, false);
            // begin and end are overwritten with the 0.7 offsets, so the closed figure runs inner
            // 0.3, outer 0.3, outer 0.7, inner 0.7.
            begin = new PointF((float)d[0], (float)d[1]);
            end = new PointF((float)d11[0], (float)d11[1]);

            gp.StartFigure();
            gp.AddLines(new PointF[] { pBarb, pTail1, end, begin});
            gp.CloseFigure();
            
            // A line from the X's midpoint to the middle of the outline's inner edge joins the two
            // figures.
            pTail2 = new PointF((begin.X + pBarb.X) / 2, (begin.Y + pBarb.Y) / 2);
            gp.StartFigure();
            gp.AddLine(pShared, pTail2);

            GraphPart gPart = new GraphPart();
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Line;
            gParts.Add(gPart);

            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = paths;
            gPart1.GType = enumGraphType.Line;
            gParts.Add(gPart1);

            // Arrow size and position: below width 400 the size is 4 and the fraction is
            // 1-12/width; above 1000 the size is 13 and the fraction is 1-40/width; otherwise they
            // are width*ratio/100 and 0.97. Example: width 200 gives 0.94, and width 2000 gives
            // 0.98.
            radius = width * ratio / 100;
            if (width < 400)
            {
                r = 1 - 12.0 / width;
                radius = 4;
            }
            else if (width > 1000)
            {
                r = 1 - 40.0 / width;
                radius = 13;
            }
            else
            {
                r = 0.97;
            }
            GraphPart gpArrow = MapCalculate.DrawArrow(pLine, pDis, radius, r);
            gParts.Add(gpArrow);

            return gParts;
        }
        /// <summary>
        /// 求直角坐标系中,里直线L(y=kx+b)距离最近的点
        /// </summary>
        /// <param name="x1">直线上一点的横坐标x </param>
        /// <param name="y1">直线上一点的纵坐标y </param>
        /// <param name="x3">直线外一点的横坐标x </param>
        /// <param name="y3">直线外一点的纵坐标y </param>
        /// <param name="k">直线的斜率k</param>
        /// <returns></returns>
        private float[] GetSymmetryPoint(float x1, float y1, float x3, float y3, double k)
        {
            // Returns the mirror image of (x3, y3) across the line of slope k through (x1, y1),
            // where b is the intercept. The nearest point on the line lies halfway between the
            // two. Example: k=0 through (0,1) maps (2,3) to (2,-1). A vertical line cannot be
            // expressed with k.
            float[] points = new float[2];
            double b = y1 - k * x1; //求出直线方程的常数b   
            points[0] = (float)(2 * (x3 + k * y3 - k * b) / (k * k + 1) - x3);
            points[1] = (float)(2 * (k * x3 + k * k * y3 + b) / (k * k + 1) - y3);
            return points;
        }
    }
}
