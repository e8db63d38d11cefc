/*
 * Defines a line symbol with 2 to 10 control points, kept as an unsmoothed polyline. GetGraphParts
 * handles each segment of that polyline on its own. Along each segment it draws evenly spaced
 * short strokes with a dot after each one, then one straight line over the rest of the segment.
 * All strokes and lines share one path tagged Line, and all dots share one path tagged Fill.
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
    /// 架设管线
    /// </summary>
    [Serializable]
    public class FixedPipeLayingPropety : BaseProperty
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
            
            // Neither branch smooths the line, so each segment stays straight between its control
            // points when GetGraphParts walks the segments.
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
                pGeometry = pPolyline as IGeometry;
            }
            return pGeometry;
        }

        /// <summary>
        /// No geometry is built from a screen point; this method returns null.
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

            ISegmentCollection pSegements = (ISegmentCollection)geometry;

            GraphicsPath gp = new GraphicsPath();           //绘制直线
            GraphicsPath gpFill = new GraphicsPath();       //绘制圆点

            // Segments are handled independently: the stroke position restarts at each segment's
            // from point.
            for (int i = 0; i < pSegements.SegmentCount; i++)
            {
                ISegment pSegment;
                pSegment = pSegements.get_Segment(i);
                IPoint pt1 = pSegment.FromPoint;
                IPoint ptn = pSegment.ToPoint;

                //绘制时旋转180度
                double ptAngle = MapCalculate.GetAngle(pt1, ptn) ;
                // Only the exact values 90 and 270 are swapped; every other angle from GetAngle is
                // used unchanged.
                if (ptAngle == 90)
                {
                    ptAngle = 270;
                }
                else if(ptAngle == 270)
                {
                    ptAngle = 90;
                }

                //绘制架设线
                double length = pDT.ToPoints(pSegment.Length) * 4 / 3;
                
                // Tick spacing in pixels before ratio. splitCount counts how many 25·ratio px steps
                // fit in the segment length, so the ticks stay within the segment.
                int s = 25;
                
                // For a 260-pixel segment at ratio 1, splitCount is (int)(260/25) = 10.
                int splitCount = (int)(length / (s * ratio));

                int x1, y1;
                int x2, y2;
                pDT.FromMapPoint(pt1, out x1, out y1);
                pDT.FromMapPoint(ptn, out x2, out y2);

                double startX, startY;
                startX = (double)x1;
                startY = (double)y1;

                double fx1 = 0d, fy1 = 0d;
                double fx2 = 0d, fy2 = 0d;
                
                int k = 0;
                
                for (k = 0; k < splitCount; k++)
                {
                    fx1 = startX;
                    fy1 = startY;

                    //绘制横线
                    PointF point1, point2;

                    // The stroke runs 15·ratio pixels in the segment direction; y is subtracted
                    // because screen y grows downward.
                    fx2 = startX + 15f * ratio * Math.Cos( ptAngle * Math.PI / 180d);
                    fy2 = startY - 15f * ratio * Math.Sin(ptAngle * Math.PI / 180d);

                    point1 = new PointF((float)fx1, (float)fy1);
                    point2 = new PointF((float)fx2, (float)fy2);
                    gp.StartFigure();
                    gp.AddLine(point1, point2);
                    gp.CloseFigure();

                    // Each step advances 25·ratio pixels, which leaves a 10·ratio gap after the
                    // stroke.
                    startX = startX + s * ratio * Math.Cos(ptAngle * Math.PI / 180d);
                    startY = startY - s * ratio * Math.Sin(ptAngle * Math.PI / 180d);

                    //绘制圆点
                    double ax = (startX + fx2) / 2 - 4 * ratio, ay = (startY + fy2) / 2 - 4 * ratio;
                    gpFill.StartFigure();
                    // The dot's box starts 4·ratio left of and above the midpoint between the
                    // stroke end and the new position, which lies 20·ratio along the step. The box
                    // is 8 by 8 pixels.
                    gpFill.AddPie((float)ax, (float)ay, 8f, 8f, 0, 360);
                    gpFill.CloseFigure();
                }

                // After the steps, the rest of the segment, from the last position to the
                // segment's screen end point, is drawn as one line. When splitCount is 0 this line
                // covers the whole segment.
                PointF ptStartTemp = new PointF((float)startX, (float)startY);
                PointF ptEndTemp = new PointF((float)x2, (float)y2);

                //间隔线
                gp.StartFigure();
                gp.AddLine(ptStartTemp, ptEndTemp);
                gp.CloseFigure();

                // A Fill part wrapping the shared dot path is added once per segment, ahead of the
                // single Line part added after the loop.
                GraphPart gpTemp1;
                gpTemp1 = new GraphPart();
                gpTemp1.GPath = gpFill;
                gpTemp1.GType = enumGraphType.Fill;
                gpc.Add(gpTemp1);      
            }

            GraphPart gpTemp;
            gpTemp = new GraphPart();
            gpTemp.GPath = gp;
            gpTemp.GType = enumGraphType.Line;
            gpc.Add(gpTemp);

            return gpc;
        }

    }
}
