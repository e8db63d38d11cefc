/*
 * Builds the geometry for a direction symbol and draws it as screen paths. While the user places
 * points, Calculate turns the control points plus the current mouse point into a polyline, which
 * is smoothed once two or more points are fixed. GetGraphParts takes that curve and a display
 * transformation and samples the curve into short screen segments. It then adds a stem and a
 * filled head at the curve's midpoint and returns the three parts in a GraphPartCollections.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using System.Drawing;
using ESRI.ArcGIS.Display;
using MarkerLib.Classes;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using MarkerLib.SymbolProperties;

/**===================================
 * 建议进攻方向相关属性和方法
 * *************************************/
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class AttackOrderPropety : BaseProperty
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
            IPointCollection PCPoints = this.ControlPoints;
            IPolyline tPolyLine = null;
            IGeometry geometry = null;
            IPoint pPoint;
            // With a single fixed point the preview is a straight segment to the mouse; otherwise
            // PCToLine joins the fixed points and the mouse point, and Smooth(0) turns the result
            // into a curve.
            if (PCPoints.PointCount == 1)
            {
                pPoint = new PointClass();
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
            // Screen-coordinate input is not used for this symbol, so callers get null.
            return null;
        }

        /// <summary>
        /// 绘制进攻方向（线）
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // Treats geometry as an ICurve and trans as an IDisplayTransformation; everything
            // drawn below is in screen pixels obtained through FromMapPoint.
            IDisplayTransformation pDis = trans as IDisplayTransformation;
            GraphPartCollections gParts = new GraphPartCollections();
            ICurve pLine = geometry as ICurve;
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath paths = new GraphicsPath();
            GraphicsPath pathss = new GraphicsPath();
            IPoint FromPoint = pLine.FromPoint;
            IPoint ToPoint = pLine.ToPoint;
            int tXO, tYO, tXE, tYE, tX, tY;
            pDis.FromMapPoint(FromPoint, out tXO, out tYO);
            pDis.FromMapPoint(ToPoint, out tXE, out tYE);
            double width;
            int iPointCount;
            double dis, x, y;

            PointF pPoint;
            PointF pPointE;
            // width is the curve length in points scaled by 4/3; it sets both the head size,
            // through radius, and the sampling density.
            width = pDis.ToPoints(pLine.Length) * 4 / 3;
            double radius = width * ratio / 50;
            // One segment per 10 units of width: width 300 gives 30 segments ending at ratios
            // 1/30, 2/30 and so on. Below width 20 the loop is skipped, and only the final
            // start-to-end segment is drawn.
            iPointCount = (int)(width / 10);

            x = (double)tXO;
            y = (double)tYO;

            //绘制主线
            IPoint pTemp = new PointClass();
            for (int i = 1; i < iPointCount; i++)
            {
                double pos = (double)i / iPointCount;
                pLine.QueryPoint(esriSegmentExtension.esriNoExtension, pos, true, pTemp);
                pDis.FromMapPoint(pTemp, out tX, out tY);
                pPoint = new PointF((float)x, (float)y);
                pPointE = new PointF((float)tX, (float)tY);
                // Each segment is its own closed two-point figure, so the path is a chain of
                // separate figures rather than one polyline.
                paths.StartFigure();
                paths.AddLine(pPoint, pPointE);
                paths.CloseFigure();
                x = (double)tX;
                y = (double)tY;
            }
            // The last segment joins the final sample, or the start point if there were no
            // samples, to the exact end point.
            pPoint = new PointF((float)x, (float)y);
            pPointE = new PointF((float)tXE, (float)tYE);
            paths.StartFigure();
            paths.AddLine(pPoint, pPointE);
            paths.CloseFigure();
            #region 计算箭头
            //线的中点
            pLine.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pTemp);
            // The curve's midpoint anchors the head, and the samples at 0.49 and 0.51 give
            // GetVertex the local direction of the curve there.
            pDis.FromMapPoint(pTemp, out tX, out tY);
            pPoint = MapCalculate.QueryPointByGap(pLine, 0.49, pDis);
            pPointE = MapCalculate.QueryPointByGap(pLine, 0.51, pDis);

            //中点处的垂线
            double[] d = ScreenCalculate.GetVertex(pPoint.X, pPoint.Y, pPointE.X, pPointE.Y, tX, tY, radius * 5, true);
            // The stem runs from the midpoint to the point GetVertex returned for a distance of
            // radius*5, which is width*ratio/10.
            PointF begin = new PointF((float)tX, (float)tY);
            PointF end = new PointF((float)d[0], (float)d[1]);
            gp.StartFigure();
            gp.AddLine(begin, end);
            gp.CloseFigure();

            // The stem's ends go back to map coordinates so GetAngle can measure its direction;
            // dis is its length in pixels.
            IPoint point = pDis.ToMapPoint((int)begin.X, (int)begin.Y);
            IPoint point1 = pDis.ToMapPoint((int)end.X, (int)end.Y);
            double angel = MapCalculate.GetAngle(point, point1);
            dis = Math.Sqrt(((begin.X - end.X) * (begin.X - end.X) + (begin.Y - end.Y) * (begin.Y - end.Y)));
            // Only an exact 90 or 270 is swapped; every other angle is used as returned.
            if (angel == 270)
            {
                angel = 90;
            }
            else if (angel == 90)
            {
                angel = 270;
            }
            //箭头两翼
            x = tX + dis * 0.6 * Math.Cos(angel * Math.PI / 180);
            y = tY - dis * 0.6 * Math.Sin(angel * Math.PI / 180);
            d = ScreenCalculate.GetVertex(tX, tY, x, y, x, y, dis / 10, true);
            double[] d1 = ScreenCalculate.GetVertex(tX, tY, x, y, x, y, dis / 10, false);
            PointF pLeft = new PointF((float)d[0], (float)d[1]);
            PointF pRight = new PointF((float)d1[0], (float)d1[1]);
            //箭头顶点
            x = tX + dis * 0.75 * Math.Cos(angel * Math.PI / 180);
            y = tY - dis * 0.75 * Math.Sin(angel * Math.PI / 180);
            PointF pHead = new PointF((float)x, (float)y);

            pathss.StartFigure();
            pathss.AddPolygon(new PointF[] { pLeft, pHead, pRight, end });
            pathss.CloseFigure();
            #endregion
            //顶层绘制
            GraphPart gPart = new GraphPart();
            // Parts are added in this order: stem line, sampled main line, filled head.
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Line;
            gParts.Add(gPart);

            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = paths;
            gPart1.GType = enumGraphType.Line;
            gParts.Add(gPart1);

            GraphPart gPart2 = new GraphPart();
            gPart2.GPath = pathss;
            gPart2.GType = enumGraphType.Fill;
            gParts.Add(gPart2);
            return gParts;
        }
    }
}
