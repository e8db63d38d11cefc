/*
 * Draws the assembly-area symbol, which takes two or three control points. Calculate delegates to
 * RendezvousAreaClass.DrawRendezvousArea. GetGraphParts works in screen pixels and makes two
 * passes over the curve. The first builds the outline from short segments. The second samples the
 * curve more coarsely and fills a triangle at four fixed fractions of that sample count. The line
 * part is added first and the fill part second.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
	/// <summary>
    /// 集结区域属性类
	/// </summary>
	[Serializable]
	public class RendezvousArea2Propety:BaseProperty
	{
        public RendezvousArea2Propety()
        {
            
        }

        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        public override int MaxPointCount
        {
            get
            {
                return 3;
            }
        }

        #region IMilitarySymbol 成员
        public override string ToString()
        {
            return "集结区域";
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            if (this.ControlPoints.PointCount > 0)
            {
                MarkerLib.Classes.RendezvousAreaClass m_RendezvousAreaClass = new MarkerLib.Classes.RendezvousAreaClass();
                return m_RendezvousAreaClass.DrawRendezvousArea(this.ControlPoints, pActiveView, mouseMovePoint, this.GeoType);
            }
            else
            {
                return null;
            }
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections graphParts = new GraphPartCollections();
            GraphicsPath gPathFill = new GraphicsPath();
            GraphicsPath gPathLine = new GraphicsPath();
            IDisplayTransformation displayTransformation = (IDisplayTransformation)trans;
            ICurve curve = geometry as ICurve;

            IPoint fromPoint, toPoint;
            fromPoint = curve.FromPoint;
            toPoint = curve.ToPoint;

            int fromPointX, fromPointY;
            displayTransformation.FromMapPoint(fromPoint, out fromPointX, out fromPointY);

            int toPointX, toPointY;
            displayTransformation.FromMapPoint(toPoint, out toPointX, out toPointY);

            int curPoint1X, curPoint1Y;

            //计算几何体的屏幕长度
            double ptCount1 = displayTransformation.ToPoints(curve.Length) * 4.0 / 3.0;

            double lstPoint1X, lstPoint1Y;
            double lstPoint2X, lstPoint2Y;

            PointF lstPoint1;
            PointF lstPoint2;

            //计算当前点
            IPoint curPoint;

            //开始分析为轨迹的向量点
            int netIndex = (int)(ptCount1 / (2 * ratio));
            lstPoint1X = fromPointX;
            lstPoint1Y = fromPointY;

            double percent;

            // i starts at 0, so the first segment runs from the start to itself. The last sample
            // sits at (netIndex - 1) / netIndex, and the segment after the loop reaches the true
            // end point.
            for (int i = 0; i < netIndex; i++)
            {
                //根据当前的点之间的距离为轨迹
                percent = (double)i / (double)netIndex;

                curPoint = new PointClass();

                //将屏幕坐标转化为地理坐标
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, percent, true, curPoint);

                //将存储的坐标转换为屏幕坐标后的存储位置
                displayTransformation.FromMapPoint(curPoint, out curPoint1X, out curPoint1Y);

                //起点坐标位置
                lstPoint1 = new PointF((float)lstPoint1X, (float)lstPoint1Y);
                lstPoint2 = new PointF(curPoint1X, curPoint1Y);

                //设置线条部分
                gPathLine.StartFigure();
                gPathLine.AddLine(lstPoint1, lstPoint2);
                gPathLine.CloseFigure();

                //存储起点位置
                lstPoint1X = curPoint1X;
                lstPoint1Y = curPoint1Y;
            }

            lstPoint1 = new PointF((float)lstPoint1X, (float)lstPoint1Y);
            lstPoint2 = new PointF((float)toPointX, (float)toPointY);

            //设置线条部分
            gPathLine.StartFigure();
            gPathLine.AddLine(lstPoint1, lstPoint2);
            gPathLine.CloseFigure();

            GraphPart graphPart1 = new GraphPart();
            graphPart1.GPath = gPathLine;
            graphPart1.GType = enumGraphType.Line;
            graphParts.Add(graphPart1);

            //开始分析为轨迹的向量点
            double indent = ptCount1;
            // The triangle size is 25 pixels from 1200 pixels up, and length / 45 below that; 900
            // pixels gives 20.
            double lwwidth = 25;

            //长度小于1200时三角形的大小为长度除以45，否则为25
            if (indent < 1200)
            {
                lwwidth = indent / 45.0;

            }

            // The second pass steps lwwidth * 0.6 pixels. With 900 pixels and lwwidth 20 the step
            // is 12, giving 75 samples, so triangles sit at indices 15, 33, 53 and 72.
            netIndex = (int)(ptCount1 / (lwwidth * 0.6));
            ArrayList al = new ArrayList();   //对存储的位置进行数组比较
            al.Add((int)(netIndex * 0.21));
            al.Add((int)(netIndex * 0.44));
            al.Add((int)(netIndex * 0.71));
            al.Add((int)(netIndex * 0.96));

            lstPoint1X = fromPointX;
            lstPoint1Y = fromPointY;


            double[] screenArr;
            PointF tempPoint;

            for (int i = 0; i < netIndex; i++)
            {
                //根据当前的点之间的距离为轨迹
                percent = (double)i / (double)netIndex;

                IPoint curPf = new PointClass();

                //将屏幕坐标转化为地理坐标
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, percent, true, curPf);
                displayTransformation.FromMapPoint(curPf, out curPoint1X, out curPoint1Y);

                lstPoint2X = curPoint1X;
                lstPoint2Y = curPoint1Y;


                lstPoint1 = new PointF((float)lstPoint1X, (float)lstPoint1Y);
                lstPoint2 = new PointF((float)curPoint1X, (float)curPoint1Y);

                // The ArrayList holds boxed ints, and Contains compares by value, so a sample
                // index matches when it equals one of the four stored positions.
                if (al.Contains(i))
                {
                    //设置三角形部分
                    screenArr = ScreenCalculate.GetVertex(lstPoint1X, lstPoint1Y, lstPoint2X, lstPoint2Y, lwwidth * ratio, false);
                    tempPoint = new PointF((float)screenArr[0], (float)screenArr[1]);
                    gPathFill.StartFigure();
                    gPathFill.AddPolygon(new PointF[] { lstPoint1, tempPoint, lstPoint2 });
                    gPathFill.CloseFigure();
                }

                //存储起点坐标及位置
                lstPoint1X = lstPoint2X;
                lstPoint1Y = lstPoint2Y;
            }

            GraphPart graphPartArrowFill = new GraphPart();
            graphPartArrowFill.GPath = gPathFill;
            graphPartArrowFill.GType = enumGraphType.Fill;
            graphParts.Add(graphPartArrowFill);

            return graphParts;
        }
        #endregion
    }
}
