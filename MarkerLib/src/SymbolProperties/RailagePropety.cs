/*
 * Draws a route symbol that takes two to ten control points. Calculate smooths the control points
 * and the mouse point into a polyline, as the other line symbols do. GetGraphParts samples the
 * curve about every 10 screen pixels. At each sample it adds a short cross tick and a center-line
 * segment, ends the line with a straight piece to the end point, and appends the part from
 * MapCalculate.DrawArrow sized by screen length. CalculateCoord returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 路线属性类
    /// </summary>
    [Serializable]
    public class RailagePropety : BaseProperty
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
            IPointCollection pointCol = ControlPoints;
            IPolyline polyline = null;
            IGeometry geometry = null;
            // With one placed point the preview is a straight segment to the mouse, with no
            // smoothing.
            if (pointCol.PointCount == 1)
            {
                IPoint point = new PointClass();
                point = pointCol.get_Point(0);
                polyline = new PolylineClass();

                polyline.FromPoint = point;
                polyline.ToPoint = mouseMovePoint;
                geometry = polyline;
            }
            else
            {
                polyline = MapCalculate.PCToLine(pointCol, mouseMovePoint);
                polyline.Smooth(0.0f);
                geometry = polyline;
            }
            return geometry;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, Point mouseMovePoint)
        {
            return null;
        }

     
        /// <summary>
        /// important : geometry is Polyline
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // The cast throws for a non-display transformation. A geometry that is not an ICurve
            // leaves curve null, and the next member access throws, because there is no catch
            // here.
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;

            //设定标号域
			GraphPartCollections graphParts = new GraphPartCollections();

            //获取几何体
            ICurve curve = geometry as ICurve;

            //定义:设置场区外扩的路径
            GraphicsPath gPath1 = new GraphicsPath();//短横线
            GraphicsPath gPath2 = new GraphicsPath();//铁路线

            //获取几何体的起点和终点
            IPoint fromPoint, toPoint;
            fromPoint = curve.FromPoint;
            toPoint = curve.ToPoint;

            //将重点目标的起点和终点转化为屏幕坐标
            int fromPointX, fromPointY;
            displayTransformation.FromMapPoint(fromPoint, out fromPointX, out fromPointY);
            int toPointX, toPointY;
            displayTransformation.FromMapPoint(toPoint, out toPointX, out toPointY);

            //计算几何体的屏幕长度
            double ptCount1 = displayTransformation.ToPoints(curve.Length) * 4.00f / 3.00f;

            //将站在角度的坐标转为屏幕坐标
            double lstPointX = fromPointX;
            double lstPointY = fromPointY;

            //将曲线分为每段10个单位的小段
            int ptCount = (int)(ptCount1 / 10);
            // Samples stop at i = ptCount - 3, so the final stretch has no ticks and is one
            // straight segment. For example, 200 pixels gives ptCount 20 and samples at
            // 0.05..0.85, which leaves the last 30 pixels plain. With ptCount of 3 or less, the
            // route is a single segment with no ticks.
            for (int i = 1; i < ptCount - 2; i++)
            {
                //设置两条线分开的距离均匀分布
                double percent = (double)i / (double)ptCount;

                //将屏幕坐标转化为地理坐标
                IPoint curPoint = new PointClass();

                //获取第i点占总长度的比处的坐标
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, percent, true, curPoint);

                //将存储的坐标转换为屏幕坐标后的存储位置
                int curPointX, curPointY;
                displayTransformation.FromMapPoint(curPoint, out curPointX, out curPointY);

                //设置垂线的长度
                double[] doubleXY = ScreenCalculate.GetVertex(lstPointX, lstPointY, (double)curPointX, (double)curPointY, (double)curPointX, (double)curPointY, 6.0f, true);
                double[] doubleXY2 = ScreenCalculate.GetVertex(lstPointX, lstPointY, (double)curPointX, (double)curPointY, (double)curPointX, (double)curPointY, 6.0f, false);

                //计算垂线与此短线的交点
                PointF page1 = new PointF((float)doubleXY[0], (float)doubleXY[1]);
                PointF page2 = new PointF((float)doubleXY2[0], (float)doubleXY2[1]);
                gPath1.StartFigure();
                gPath1.AddLine(page1, page2);
                gPath1.CloseFigure();

                //线条
                PointF page3 = new PointF((float)lstPointX, (float)lstPointY);
                PointF page4 = new PointF((float)curPointX, (float)curPointY);
                gPath2.StartFigure();
                gPath2.AddLine(page3, page4);
                gPath2.CloseFigure();

                lstPointX = curPointX;
                lstPointY = curPointY;
            }

            PointF randPoint1 = new PointF((float)lstPointX, (float)lstPointY);
            PointF randPoint2 = new PointF((float)toPointX, (float)toPointY);
            gPath2.StartFigure();
            gPath2.AddLine(randPoint1, randPoint2);
            gPath2.CloseFigure();

            GraphPart graphPartGndPath = new GraphPart();
            graphPartGndPath.GPath = gPath1;
            graphPartGndPath.GType = enumGraphType.Line;
            graphParts.Add(graphPartGndPath);

            GraphPart graphPartGndPath2 = new GraphPart();
            graphPartGndPath2.GPath = gPath2;
            graphParts.Add(graphPartGndPath2);

            //绘制尖角
            double bigerWidth = ptCount1 * ratio / 100.0f;

            double indent;

            // Below 400 pixels, indent is 1 - 12 / length (300 pixels gives 0.96) with width 4.
            // Above 1000 pixels, it is 1 - 40 / length (2000 pixels gives 0.98) with width 13.
            // Otherwise it is 0.97.
            if (ptCount1 < 400)
            {
                indent = 1 - 12 / ptCount1;
                bigerWidth = 4.0f;
            }
            else if (ptCount1 > 1000)
            {
                indent = 1 - 40 / ptCount1;
                bigerWidth = 13.0f;
            }
            else//长度在400到1000之间
            {
                indent = 0.97;
            }

            GraphPart graphPart = MapCalculate.DrawArrow(curve, displayTransformation, bigerWidth, indent);
            graphParts.Add(graphPart);

            return graphParts;
        }
    }
}
