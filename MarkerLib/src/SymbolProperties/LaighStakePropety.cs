/*
 * Builds a smoothed line symbol and draws it as a zigzag of short legs alternating sides of the
 * curve, each leg after the first carrying a three-point chevron. Calculate produces the preview
 * polyline from the control points and the mouse position. GetGraphParts samples that curve in
 * screen coordinates and returns two line parts, the chevrons first and the zigzag legs second.
 * Between 2 and 10 control points are allowed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using MarkerLib.MarkerProperties;
using MarkerLib.UC;
using MarkerLib.Classes;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class LaighStakePropety : BaseProperty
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

        /// <summary>
        /// One control point gives a straight two-vertex line to the mouse position. More points
        /// give the line MapCalculate.PCToLine builds from the control points and mouse point,
        /// smoothed with Smooth(0).
        /// </summary>
        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPC = ControlPoints;
            IPolygon pPgn = null;
            IPolyline pPL = null;
            IGeometry geo = null;

            if (pPC.PointCount == 1)
            {
                IPoint ptFrom = new PointClass();
                ptFrom = pPC.get_Point(0);
                pPL = new PolylineClass();
                pPL.FromPoint = ptFrom;
                pPL.ToPoint = mouseMovePoint;

                geo = pPL;
            }
            else
            {
                pPL = MapCalculate.PCToLine(pPC, mouseMovePoint);
                pPL.Smooth(0);
                geo = pPL;
            }

            return geo;
        }

        /// <summary>
        /// Always returns null; this symbol gives no geometry for screen-coordinate input.
        /// </summary>
        public override IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, Point mouseMovePoint)
        {
            return null;
        }


        /// <summary>
        /// trans must be an IDisplayTransformation and geometry an ICurve, because both cast
        /// results are dereferenced directly.
        /// </summary>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;
            GraphPartCollections graphParts = new GraphPartCollections();

            ICurve plPC = geometry as ICurve;

            //绘制箭头线
            GraphicsPath gGP1 = new GraphicsPath();
            GraphicsPath gGP2 = new GraphicsPath();
            GraphicsPath gGP3 = new GraphicsPath();
            //线的开始与结束点

            IPoint pFromPoint = plPC.FromPoint;
            IPoint pToPoint = plPC.ToPoint;

            int x1, y1;//线开始点
            screenTrans.FromMapPoint(pFromPoint, out x1, out y1);

            int x2, y2;//线结束点
            screenTrans.FromMapPoint(pToPoint, out x2, out y2);

            int x3, y3;
            //线粗
            double d1 = screenTrans.ToPoints(plPC.Length) * 4 / 3;
    
            // width (d1 * ratio / 80) is used only to set the first leg's starting point off the
            // curve start; d1 160 at ratio 1 gives 2.
            double width = (double)d1 * ratio / 80;

            double tempX;//临时x

            double tempY;//临时y

            PointF point1;//临时点
            PointF point2;//临时点
            PointF point3;//临时点 

            PointF point4;//临时点 
            PointF point5;//临时点 

            // Number of legs: one per 20 * ratio length units; d1 200 at ratio 1 gives 10. At
            // least two steps are kept so that one leg is always drawn.
            int count = (int)(d1 / (20 * ratio));//把线进行分割，以便确定标枪位刻度数
            if (count < 2) count = 2;

            tempX = x1;//确定第一条标枪其底座中心的坐标
            tempY = y1;
            IPoint pPoint = new PointClass();

            bool b1 = false;

            double[] t5 = new double[2];
            double[] t6 = new double[2];

            // The first sample, at fraction 1/count, gives a direction from the start, so point1
            // can be offset from the start by width on the false side before the loop begins.
            plPC.QueryPoint(esriSegmentExtension.esriNoExtension, 1.0 / count, true, pPoint);
            screenTrans.FromMapPoint(pPoint, out x3, out y3);                            

            t5 = ScreenCalculate.GetVertex(x1, y1, x3, y3, x1, y1, width, false);

            point1 = new PointF((float)t5[0], (float)t5[1]);

            double angle = 0;
            double length = 0;

            // Each pass samples fraction k/count and offsets point2 by 10 * ratio from the
            // previous sample, on the side chosen by b1. b1 flips every pass, so the offsets
            // alternate sides. With count 4 the samples fall at 0.25, 0.5, 0.75 and 1.0.
            for (int k = 1; k <= count; k++)
            {
                double i = (double)k / count;
                double i1 = (double)(i / count);//根据每段长度求得节点
                plPC.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, pPoint);

                screenTrans.FromMapPoint(pPoint, out x3, out y3);
                PointF tempPoint2 = new PointF((float)tempX, (float)tempY);
                PointF pPoint2 = new PointF((float)x3, (float)y3);

                t5 = ScreenCalculate.GetVertex(tempPoint2.X, tempPoint2.Y, pPoint2.X, pPoint2.Y, tempPoint2.X, tempPoint2.Y, 10 * ratio, b1);
                point2 = new PointF((float)t5[0], (float)t5[1]);

                // Only k = 1 matches, since both sides are 1 divided by count. That pass just
                // seeds point1, and every later pass joins point1 to point2 in gGP2.
                if (i != (1.0 / count))//第一个不开始绘制
                {
                    gGP2.StartFigure();
                    gGP2.AddLine(point1, point2);
                    gGP2.CloseFigure();

                    // The chevron sits on the leg, at 0.4, 0.5 and 0.6 of its length from point2
                    // along the GetAngle2 angle, with Y subtracted for screen coordinates. Each
                    // point is pushed length/5 off the leg, the middle one to the other side. A
                    // leg 50 long gets points 20, 25 and 30 out, each offset 10.
                    angle = MapCalculate.GetAngle2(screenTrans, point2, point1);

                    length = Math.Sqrt((double)(point1.X - point2.X) * (point1.X - point2.X) + (point1.Y - point2.Y) * (point1.Y - point2.Y));
                    tempX = point2.X + (float)(length * 0.4 * Math.Cos(angle * Math.PI / 180));
                    tempY = point2.Y - (float)(length * 0.4 * Math.Sin(angle * Math.PI / 180));
                    t5 = ScreenCalculate.GetVertex(point1.X, point1.Y, point2.X, point2.Y, tempX, tempY, length / 5, false);
                    point3 = new PointF((float)t5[0], (float)t5[1]);

                    tempX = point2.X + (float)(length * 0.5 * Math.Cos(angle * Math.PI / 180));
                    tempY = point2.Y - (float)(length * 0.5 * Math.Sin(angle * Math.PI / 180));
                    t6 = ScreenCalculate.GetVertex(point1.X, point1.Y, point2.X, point2.Y, tempX, tempY, length / 5, true);
                    point4 = new PointF((float)t6[0], (float)t6[1]);

                    tempX = point2.X + (float)(length * 0.6 * Math.Cos(angle * Math.PI / 180));
                    tempY = point2.Y - (float)(length * 0.6 * Math.Sin(angle * Math.PI / 180));
                    t5 = ScreenCalculate.GetVertex(point1.X, point1.Y, point2.X, point2.Y, tempX, tempY, length / 5, false);
                    point5 = new PointF((float)t5[0], (float)t5[1]);

                    gGP1.StartFigure();
                    gGP1.AddLines(new PointF[] { point3, point4, point5 });

                }

                // tempX and tempY served as scratch for the chevron, so they must be reset here to
                // the current sample, which is the previous sample for the next pass.
                tempX = x3;
                tempY = y3;
                b1 = !b1;

                point1 = point2;
                //添加绘制标枪的三个控制点 ，两个底座点，一个顶点


            }

            // gGP1 holds the chevrons and gGP2 the legs; both are drawn as lines.
            graphParts.Add(new GraphPart { GPath = gGP1, GType = enumGraphType.Line });
            graphParts.Add(new GraphPart { GPath = gGP2, GType = enumGraphType.Line });

            return graphParts;
        }

    }
}
