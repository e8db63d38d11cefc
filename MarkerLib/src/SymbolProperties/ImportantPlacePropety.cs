/*
 * Draws the important-place symbol. Calculate turns the control points and the mouse point into a
 * smoothed polyline. GetGraphParts converts that curve to screen space and emits two parts: a fill
 * part holding three quadrilateral blocks at the start, the middle and the end of the curve, and a
 * center line built from short segments. Any exception while rendering is written to the console
 * and null is returned. CalculateCoord returns null.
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
    public class ImportantPlacePropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get
            {
                return 3;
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
            // With a single placed point the preview is a straight segment from that point to the
            // mouse, with no smoothing.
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
                // With two or more points, PCToLine receives the control points and the mouse
                // point. Smooth(0.0) then turns the resulting polyline into a smooth curve through
                // its vertices.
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

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            try
            {
                IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;

                //设定标号域
                GraphPartCollections graphParts = new GraphPartCollections();

                //获取几何体
                ICurve curve = geometry as ICurve;
                ISegmentCollection segmentCol = (ISegmentCollection)geometry;

                //定义:填充块和中心线的路径
                GraphicsPath AddHeadGpath = new GraphicsPath();//填充块
                GraphicsPath centerLinegpath = new GraphicsPath();//单线条

                //获取几何体的起点和终点
                IPoint fromPoint, toPoint;
                fromPoint = curve.FromPoint;
                toPoint = curve.ToPoint;

                //将重点目标的起点和终点转化为屏幕坐标
                int fromPointX, fromPointY;
                displayTransformation.FromMapPoint(fromPoint, out fromPointX, out fromPointY);
                int toPointX, toPointY;
                displayTransformation.FromMapPoint(toPoint, out toPointX, out toPointY);

                //计算几何体的长度
                double length = displayTransformation.ToPoints(curve.Length) * 4.0 / 3.0;

                double lstPointX, lstPointY;
                int curPointX, curPointY;

                PointF lstPoint1, lstPoint2, lstPoint3, lstPoint4;
                // There is roughly one center-line sample every 2 pixels; a 400-pixel curve gives
                // 200 samples.
                int ptCount = (int)(length / 2.0);

                //设置填充块的宽度
                double interval = length * ratio / 60.0;
                // interval is the block width, length * ratio / 60, never below 5. For example,
                // 600 pixels at ratio 1 gives 10, while 200 pixels gives 3.3, which is raised to
                // 5.
                if (interval < 5) interval = 5;

                //将曲线分析为向量点
                lstPointX = fromPointX;
                lstPointY = fromPointY;
                // Samples run from i = 1 to ptCount - 1, at fractions strictly below 1. Each
                // sample is joined to the previous one as its own figure, and the last piece to
                // the true end point is added after the loop. If ptCount is 1 or less, the loop is
                // skipped and the line is a single segment from start to end.
                for (int i = 1; i < ptCount; i++)
                {
                    double percent = (double)i / (double)ptCount;

                    //将屏幕坐标转化为地理坐标
                    IPoint curPoint = new PointClass();
                    // With asRatio true, percent is read as a fraction of the curve length rather
                    // than a distance.
                    curve.QueryPoint(esriSegmentExtension.esriNoExtension, percent, true, curPoint);
                    displayTransformation.FromMapPoint(curPoint, out curPointX, out curPointY);

                    PointF page1 = new PointF((float)lstPointX, (float)lstPointY);
                    PointF page2 = new PointF((float)curPointX, (float)curPointY);
                    centerLinegpath.StartFigure();
                    centerLinegpath.AddLine(page1, page2);
                    centerLinegpath.CloseFigure();
                    lstPointX = curPointX;
                    lstPointY = curPointY;
                }

                lstPoint3 = new PointF((float)lstPointX, (float)lstPointY);
                lstPoint4 = new PointF((float)toPointX, (float)toPointY);
                centerLinegpath.StartFigure();
                centerLinegpath.AddLine(lstPoint3, lstPoint4);
                centerLinegpath.CloseFigure();

                //填充块占曲线长度的比例
                double blockPercent = 0.0;
                // blockPercent is the length of a block along the curve. Under 300 pixels it is a
                // fixed 5 pixels expressed as a fraction, so 200 pixels gives 0.025. Otherwise it
                // is 1/60, so 600 pixels gives a 10-pixel block. Both rules give 1/60 at exactly
                // 300 pixels.
                if (length < 300)
                {
                    blockPercent = 5 / length;
                }
                else
                {
                    blockPercent = 1.0 / 60.0;
                }

                //起点处的填充块
                IPoint nearPoint = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, blockPercent, true, nearPoint);
                displayTransformation.FromMapPoint(nearPoint, out curPointX, out curPointY);
                // The start block is a quadrilateral made from the start point, the point
                // blockPercent along the curve, and two points that GetVertex derives from them at
                // distance interval, using the true flag.
                double[] vertex1 = ScreenCalculate.GetVertex(fromPointX, fromPointY, curPointX, curPointY, curPointX, curPointY, interval, true);
                double[] vertex2 = ScreenCalculate.GetVertex(fromPointX, fromPointY, curPointX, curPointY, fromPointX, fromPointY, interval, true);
                lstPoint1 = new PointF((float)vertex1[0], (float)vertex1[1]);
                lstPoint2 = new PointF((float)vertex2[0], (float)vertex2[1]);
                lstPoint3 = new PointF((float)fromPointX, (float)fromPointY);
                lstPoint4 = new PointF((float)curPointX, (float)curPointY);
                AddHeadGpath.StartFigure();
                AddHeadGpath.AddPolygon(new PointF[] { lstPoint1, lstPoint2, lstPoint3, lstPoint4 });
                AddHeadGpath.CloseFigure();

                //终点处的填充块
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1 - blockPercent, true, nearPoint);
                displayTransformation.FromMapPoint(nearPoint, out curPointX, out curPointY);
                vertex1 = ScreenCalculate.GetVertex(toPointX, toPointY, curPointX, curPointY, curPointX, curPointY, interval, false);
                vertex2 = ScreenCalculate.GetVertex(toPointX, toPointY, curPointX, curPointY, toPointX, toPointY, interval, false);
                lstPoint1 = new PointF((float)vertex1[0], (float)vertex1[1]);
                lstPoint2 = new PointF((float)vertex2[0], (float)vertex2[1]);
                lstPoint3 = new PointF((float)toPointX, (float)toPointY);
                lstPoint4 = new PointF((float)curPointX, (float)curPointY);
                AddHeadGpath.StartFigure();
                AddHeadGpath.AddPolygon(new PointF[] { lstPoint1, lstPoint2, lstPoint3, lstPoint4 });
                AddHeadGpath.CloseFigure();

                //中部的填充块
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5 - blockPercent / 2, true, nearPoint);
                displayTransformation.FromMapPoint(nearPoint, out curPointX, out curPointY);
                int midPointX, midPointY;
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5 + blockPercent / 2, true, nearPoint);
                displayTransformation.FromMapPoint(nearPoint, out midPointX, out midPointY);
                vertex1 = ScreenCalculate.GetVertex(midPointX, midPointY, curPointX, curPointY, curPointX, curPointY, interval, false);
                vertex2 = ScreenCalculate.GetVertex(midPointX, midPointY, curPointX, curPointY, midPointX, midPointY, interval, false);
                lstPoint1 = new PointF((float)vertex1[0], (float)vertex1[1]);
                lstPoint2 = new PointF((float)vertex2[0], (float)vertex2[1]);
                lstPoint3 = new PointF((float)midPointX, (float)midPointY);
                lstPoint4 = new PointF((float)curPointX, (float)curPointY);
                AddHeadGpath.StartFigure();
                AddHeadGpath.AddPolygon(new PointF[] { lstPoint1, lstPoint2, lstPoint3, lstPoint4 });
                AddHeadGpath.CloseFigure();

                // All three blocks are separate figures in one fill part. The center-line part
                // that follows keeps the default GType.
                GraphPart graphPart = new GraphPart();
                graphPart.GPath = AddHeadGpath;
                graphPart.GType = enumGraphType.Fill;
                graphParts.Add(graphPart);

                GraphPart graphPart1 = new GraphPart();
                graphPart1.GPath = centerLinegpath;
                graphParts.Add(graphPart1);
                return graphParts;
            }
            catch (Exception eX)
            {
                Console.Write(eX.Message);
                return null;
            }
        }
    }
}
