/*
 * Draws the chemical-route symbol, which takes two to thirty control points. Calculate smooths the
 * control points and the mouse point into a polyline, the same way as the other line symbols.
 * GetGraphParts works in screen pixels. It traces the curve as a chain of segments roughly 10
 * pixels long, and near the start it adds a closed triangle outline plus two short open strokes.
 * It then appends the part returned by MapCalculate.DrawArrow, whose width and indent depend on
 * the curve's screen length. CalculateCoord returns null.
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
    /// 化学路线属性类
	/// </summary>
	[Serializable]
	public class ProChymicProperty:BaseProperty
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

        #region IMilitarySymbol 成员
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
                // With more points, PCToLine receives the control points and the mouse point, and
                // Smooth(0.0) curves the result.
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
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;

            //设定标号域
            GraphPartCollections graphParts = new GraphPartCollections();

            //获取几何体
            ICurve curve = geometry as ICurve;

            //定义:中心线和化学箭头的路径
            GraphicsPath gPath2 = new GraphicsPath();//中心线
            GraphicsPath rtGPath = new GraphicsPath();//化学箭头

            //获取几何体的起点
            IPoint fromPoint;
            fromPoint = curve.FromPoint;

            //将起点转化为屏幕坐标
            int fromPointX, fromPointY;
            displayTransformation.FromMapPoint(fromPoint, out fromPointX, out fromPointY);

            //计算几何体的屏幕长度
            double ptCount1 = displayTransformation.ToPoints(curve.Length) * 4.00f / 3.00f;

            double lstPointX, lstPointY;

            //将曲线分为每段10个单位的小段
            int tempValue = (int)(ptCount1 / 10);
            //取得靠近起点的点来确定化学箭头的大小和方向
            IPoint attPoint = new PointClass();
            // The point at 1/33 of the curve length fixes the direction and size of the decoration
            // at the start.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / 33, true, attPoint);
            int curPointX, curPointY;
            displayTransformation.FromMapPoint(attPoint, out curPointX, out curPointY);


            //将站在角度的坐标转为屏幕坐标
            Point tempPoint = new Point(curPointX, curPointY);
            lstPointX = fromPointX;
            lstPointY = fromPointY;

            Point tempPt1, tempPt2;
            tempPt1 = new Point();
            tempPt2 = new Point();
            // j advances by 1/tempValue. On a curve shorter than 10 pixels, tempValue is 0 and the
            // step is infinite, so only j = 0 is sampled. That first sample is the start point
            // itself, so the first segment has zero length.
            for (double j = 0; j <= 1.00; j += 1.0 / tempValue)
            {
                //将屏幕坐标转化为地理坐标
                IPoint curPoint = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, j, true, curPoint);

                //将存储的坐标转换为屏幕坐标后的存储位置
                displayTransformation.FromMapPoint(curPoint, out curPointX, out curPointY);

                //起点坐标位置
                tempPt1 = new Point((int)lstPointX, (int)lstPointY);
                tempPt2 = new Point(curPointX, curPointY);
                gPath2.StartFigure();
                gPath2.AddLine(tempPt1, tempPt2);

                lstPointX = curPointX;
                lstPointY = curPointY;
            }

            // The 1/33 point is mapped back to map coordinates so that GetAngle can measure the
            // direction in map space.
            IPoint fPtBat = displayTransformation.ToMapPoint(tempPoint.X, tempPoint.Y);
            Point startPoint = new Point(fromPointX, fromPointY);

            //取得箭头根长度
            double heading = Math.Sqrt((tempPoint.X - fromPointX) * (tempPoint.X - fromPointX) + (tempPoint.Y - fromPointY) * (tempPoint.Y - fromPointY));
            if (heading < 20) heading = 20;    //箭头的长度不能小于20
            else if (heading > 40) heading = 40;   //箭头的长度不能大于40

            //绘制顶尖箭头 三角形
            MarkerLib.Classes.ArrowCommonClass.CalLinePerpenPoints(startPoint, tempPoint, 0.0f - heading, 0, ref tempPt1, ref tempPt2, true);

            //计算角度
            double lineAngle = MapCalculate.GetAngle(fromPoint, fPtBat);

            // first edge of triangle
            double[] picPage9 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPt2.X, tempPt2.Y, fromPointX, fromPointY, heading / 2, true);
            double[] picPage10 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPt2.X, tempPt2.Y, fromPointX, fromPointY, heading / 2, false);
            Point rtPt1 = new Point((int)picPage9[0], (int)picPage9[1]);
            Point rtPt2 = new Point((int)picPage10[0], (int)picPage10[1]);

            // last edge of triangle
            double[] picPage11 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPt2.X, tempPt2.Y, tempPt2.X, tempPt2.Y, heading / 2, true);
            double[] picPage12 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPt2.X, tempPt2.Y, tempPt2.X, tempPt2.Y, heading / 2, false);
            Point rtPt3 = new Point((int)picPage11[0], (int)picPage11[1]);
            Point rtPt4 = new Point((int)picPage12[0], (int)picPage12[1]);

            rtGPath.StartFigure();
            // The outline returns to rtPt3, so it closes as a line; this part is drawn as a line,
            // not filled.
            rtGPath.AddLines(new Point[] { rtPt3, rtPt1, rtPt2, rtPt4, rtPt3 });
            gPath2.CloseFigure();

            double magScope;
            magScope = 0.7;

            //calcuate point
            double x = fromPointX - heading * magScope * Math.Cos(lineAngle * Math.PI / 180);
            double y = fromPointY + heading * magScope * Math.Sin(lineAngle * Math.PI / 180);
            Point tempPoint1 = new Point((int)x, (int)y);

            double[] picPage3 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPoint.X, tempPoint.Y, tempPoint1.X, tempPoint1.Y, heading * 0.3, true);
            double[] picPage4 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPoint.X, tempPoint.Y, tempPoint1.X, tempPoint1.Y, heading * 0.3, false);
            Point tempPoint2 = new Point((int)picPage3[0], (int)picPage3[1]);
            Point tempPoint3 = new Point((int)picPage4[0], (int)picPage4[1]);

            magScope = 0.8;
            //calcuate point
            x = fromPointX - heading * magScope * Math.Cos(lineAngle * Math.PI / 180);
            y = fromPointY + heading * magScope * Math.Sin(lineAngle * Math.PI / 180);
            tempPoint1 = new Point((int)x, (int)y);

            double[] picPage5 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPoint.X, tempPoint.Y, tempPoint1.X, tempPoint1.Y, heading * 0.1, true);
            tempPoint1 = new Point((int)picPage5[0], (int)picPage5[1]);

            magScope = 0.3;
            //calcuate point
            x = fromPointX - heading * magScope * Math.Cos(lineAngle * Math.PI / 180);
            y = fromPointY + heading * magScope * Math.Sin(lineAngle * Math.PI / 180);
            Point tempPoint4 = new Point((int)x, (int)y);

            double[] picPage6 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPoint.X, tempPoint.Y, tempPoint4.X, tempPoint4.Y, heading * 0.3, true);
            double[] picPage7 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPoint.X, tempPoint.Y, tempPoint4.X, tempPoint4.Y, heading * 0.3, false);
            tempPoint4 = new Point((int)picPage6[0], (int)picPage6[1]);
            Point tempPoint5 = new Point((int)picPage7[0], (int)picPage7[1]);

            magScope = 0.2;
            //calcuate point
            x = fromPointX - heading * magScope * Math.Cos(lineAngle * Math.PI / 180);
            y = fromPointY + heading * magScope * Math.Sin(lineAngle * Math.PI / 180);
            Point tempPoint6 = new Point((int)x, (int)y);

            double[] picPage8 = ScreenCalculate.GetVertex(fromPointX, fromPointY, tempPoint.X, tempPoint.Y, tempPoint6.X, tempPoint6.Y, heading * 0.1, true);
            tempPoint6.X = (int)picPage8[0];
            tempPoint6.Y = (int)picPage8[1];

            rtGPath.StartFigure();
            // The two strokes are tempPoint5 → tempPoint2 → tempPoint1 and tempPoint3 → tempPoint4
            // → tempPoint6, each a separate open figure.
            rtGPath.AddLines(new Point[] { tempPoint5, tempPoint2, tempPoint1 });
            rtGPath.StartFigure();
            rtGPath.AddLines(new Point[] { tempPoint3, tempPoint4, tempPoint6 });

            //绘制化学箭头
            GraphPart graphPart = new GraphPart();
            graphPart.GPath = rtGPath;
            graphPart.GType = enumGraphType.Line;
            graphParts.Add(graphPart);

            //线条
            GraphPart graphPart1 = new GraphPart();
            graphPart1.GPath = gPath2;
            graphParts.Add(graphPart1);
            // This width, ptCount1 * ratio / 100, is kept only for lengths from 400 to 1000
            // pixels; 500 pixels at ratio 1 gives 5.
            double bigerWidth = ptCount1 * ratio / 100.0f;

            //绘制尖角
            double indent;
            // Below 400 pixels, indent is 1 - 12 / length (300 pixels gives 0.96) and the width is
            // 4. Above 1000 pixels, indent is 1 - 40 / length (2000 pixels gives 0.98) and the
            // width is 13. Lengths in between use 0.97.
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

            GraphPart graphPart2 = MapCalculate.DrawArrow(curve, displayTransformation, bigerWidth, indent);
            graphParts.Add(graphPart2);
            return graphParts;
        }
        #endregion
    }
}
