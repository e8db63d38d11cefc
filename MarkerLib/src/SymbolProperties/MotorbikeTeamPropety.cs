/*
 * Builds and draws a route symbol of up to ten control points, marked by a pair of small circles
 * near its middle. Calculate yields a straight preview segment while one point is fixed, and
 * otherwise a smoothed polyline through the points and the mouse. GetGraphParts draws the curve
 * through the inherited GetCurveLinePart and adds an arrowhead sized by the curve's screen length.
 * It then uses GetPoints and GetCenterPath to place two circles beside the curve, and returns the
 * line, arrow and circles in that order.
 */
using System;
using MarkerLib.Classes;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using System.Drawing;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using MarkerLib.SymbolProperties;

/**===================================
 * 自行车行军相关属性和方法
 * *************************************/
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class MotorbikeTeamPropety : BaseProperty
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

            IPolyline tPolyLine;
            IGeometry geometry=null;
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
        /// 画自行车行
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation pDis = trans as IDisplayTransformation;
            GraphPartCollections gParts = new GraphPartCollections();
            ICurve pLine = geometry as ICurve;
            // width is the curve length in points scaled by 4/3; the arrow and circle sizes follow
            // from it.
            double width = pDis.ToPoints(pLine.Length) * 4 / 3;
            double length = 0.01*width;
            //绘制用于反显的直线
            GraphPart gpLine=GetCurveLinePart(pLine,pDis,3*ratio);
            gParts.Add(gpLine);
            //绘制箭头
            length = width * ratio / 100;
            double percent = 0;
            if (width < 400)
            {
                percent = 1 - 12.0 / width;
                length = 4;
            }
            else if (width > 1000)
            {
                percent = 1 - 40.0 / width;
                length = 13;
            }
            else
            {
                percent = 0.97;
            }
            GraphPart gpArrow = MapCalculate.DrawArrow(pLine, pDis, length, percent);
            gParts.Add(gpArrow);
            PointF pBegin;
            pBegin = new PointF();
            PointF pEnd;
            pEnd = new PointF();
            // Circle centres are the ends of normals at 0.4 and 0.6 of the curve, each 0.015 of
            // the curve length long. The circle radius applies the same 0.015 to width, so width
            // 400 gives 6 pixels, and each circle sits about its own radius off the line.
            double lineDistance = 0.5;
            double sepDistance = 0.1;
            float radius = 0.015f;
            GetPoints(geometry, pDis, lineDistance, sepDistance, radius, ref pBegin, ref pEnd);
            GraphicsPath gPath = GetCenterPath(pBegin, pEnd, (float)width*radius);
            GraphPart gpCenter = new GraphPart();
            gpCenter.GPath = gPath;
            gpCenter.GType = enumGraphType.Line;
            gParts.Add(gpCenter);



            return gParts;
        }
        private void GetPoints(IGeometry geometry,IDisplayTransformation screenTrans,double middlePoint,double sepDistance
           , float radius,ref PointF leftPoint,ref PointF rightPoint)
        {
            // Both normals use ratio positions along the curve (asRatio true) and a map-unit
            // length of radius*Length. Only each normal's far end is kept, converted to screen
            // pixels and returned through the ref arguments.
            ICurve pCurve = geometry as ICurve;
            ILine pNormalLine = new LineClass();
            ILine pNormalLine1 = new LineClass();
            int tX, tY;
            pCurve.QueryNormal(esriSegmentExtension.esriNoExtension, middlePoint - sepDistance, true,
                radius * pCurve.Length, pNormalLine);
            screenTrans.FromMapPoint(pNormalLine.ToPoint, out tX, out tY);
            leftPoint.X = (float)tX;
            leftPoint.Y = (float)tY;
            pCurve.QueryNormal(esriSegmentExtension.esriNoExtension, middlePoint + sepDistance, true, 
                radius*pCurve.Length, pNormalLine1);
            screenTrans.FromMapPoint(pNormalLine1.ToPoint, out tX, out tY);
            rightPoint.X = (float)tX;
            rightPoint.Y = (float)tY;
        }
        private GraphicsPath GetCenterPath(PointF leftPoint, PointF rightPoint, float radius)
        {
            
            double x, y;
            // AddArc with a 360-degree sweep draws a full circle. The bounding box's corner is the
            // centre minus radius, truncated to whole pixels, so a centre may shift by under a
            // pixel.
            GraphicsPath gCenter = new GraphicsPath();
            x = leftPoint.X - radius;
            y = leftPoint.Y - radius;
            gCenter.StartFigure();
            gCenter.AddArc((float)(int)x, (float)(int)y, radius*2,radius*2, 0, 360);
            // Each circle is its own closed figure, so the two are not joined.
            gCenter.CloseFigure();
            x = rightPoint.X - radius;
            y = rightPoint.Y - radius;
            gCenter.StartFigure();
            gCenter.AddArc((float)(int)x, (float)(int)y, radius * 2, radius * 2, 0, 360);
            gCenter.CloseFigure();
            return gCenter;

        }
    }
}
