/*
 * Builds a multi-segment boundary line from two to ten control points and renders it as a
 * decorated stroke in screen space. Calculate turns the control points plus the mouse position
 * into a polyline. GetGraphParts works through it segment by segment in screen pixels. It leaves a
 * 40-pixel gap around each segment's midpoint, draws pairs of tick lines inside that gap, and
 * joins consecutive segments with 10-pixel-radius arcs around their shared vertex. Angles from
 * MapCalculate.GetAngle are treated as degrees throughout.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class WarBoundaryPropety : BaseProperty
    {
        #region Override Properties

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
        #endregion

        #region Override Methods

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCollection = this.ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pGeometry = null;
            // With a single control point the preview is a plain line from it to the mouse point.
            // Otherwise MapCalculate.PCToLine builds the polyline from all points and the mouse
            // point.
            if (pPointCollection.PointCount == 1)
            {
                IPoint pPoint = new PointClass();
                pPoint = pPointCollection.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = pPoint;
                pPolyline.ToPoint = mouseMovePoint;
                pGeometry = pPolyline as IGeometry;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPointCollection, mouseMovePoint);
                pGeometry = pPolyline as IGeometry;
            }
            return pGeometry;
        }

        /// <summary>
        /// Construction from screen coordinates is not provided by this symbol; it always returns
        /// null.
        /// </summary>
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            #region 变量

            IPoint pTempPoint = null, FromPoint = null, ToPoint = null;

            int xFrom = 0, yFrom = 0;
            int xTo = 0, yTo = 0;  //两个点在屏幕上的坐标
            int xTemp = 0, yTemp = 0;
            System.Drawing.PointF p1, p2, p3, p4, p5, p6, pLast = new System.Drawing.PointF();
            ISegment pSegment;
            IDisplayTransformation pDisplayTransformation = trans as IDisplayTransformation;//表示转换的对象
            GraphPartCollections pGraphParts = new GraphPartCollections();
            ISegmentCollection pSegmentCollection = geometry as ISegmentCollection;
            // Takes starting screen positions from the first segment and the polyline ends; the
            // loop below recomputes all of these for each segment.
            pSegment = pSegmentCollection.get_Segment(0);
            pTempPoint = pSegment.ToPoint;
            FromPoint = (geometry as IPolyline).FromPoint;
            ToPoint = (geometry as IPolyline).ToPoint;

            pDisplayTransformation.FromMapPoint(FromPoint, out xFrom, out yFrom);
            pDisplayTransformation.FromMapPoint(ToPoint, out xTo, out yTo);
            pDisplayTransformation.FromMapPoint(pTempPoint, out xTemp, out yTemp); //计算屏幕坐标
            #endregion

            double[] P;
            //定义起始角和角度
            double sweepAngle = 0;
            // pPath collects the joining arcs and pPath1 the main line pieces. Both are declared
            // outside the loop, so each one accumulates every segment drawn so far.
            System.Drawing.Drawing2D.GraphicsPath pPath = new System.Drawing.Drawing2D.GraphicsPath();
            GraphPart pGraphPart = new GraphPart();
            System.Drawing.Drawing2D.GraphicsPath pPath1 = new System.Drawing.Drawing2D.GraphicsPath();

            //---3个细横线
            for (int i = 0; i < pSegmentCollection.SegmentCount; i++)
            {
                //取局部数据
                pSegment = pSegmentCollection.get_Segment(i);
                // Projects each segment to screen pixels: its ends give (xFrom,yFrom) and
                // (xTo,yTo), and its map midpoint gives (xTemp,yTemp).
                FromPoint = pSegment.FromPoint;
                ToPoint = pSegment.ToPoint;
                //---3个细横线
                double dblMidX = (FromPoint.X + ToPoint.X) / 2;
                double dblMidY = (FromPoint.Y + ToPoint.Y) / 2;
                IPoint m_Point = new PointClass();
                m_Point.PutCoords(dblMidX, dblMidY);
                pDisplayTransformation.FromMapPoint(m_Point, out xTemp, out yTemp); //计算屏幕坐标
                pDisplayTransformation.FromMapPoint(FromPoint, out xFrom, out yFrom);
                pDisplayTransformation.FromMapPoint(ToPoint, out xTo, out yTo);

                // Gets the segment direction in degrees. Screen y grows downward, so the sine term
                // is subtracted when stepping forward. Point 21 is 10 px past the start and 22 is
                // 10 px before the end. Points 31/32, 33/34, 35/36 and 37/38 are 20, 16, 8 and 4
                // px ahead of and behind the midpoint.
                double m_Angle = MapCalculate.GetAngle(FromPoint, ToPoint);//计算角度
                double d = pDisplayTransformation.ToPoints(pSegment.Length) * 4 / 3;//mapdistance转换成屏幕distance
                //---------------------------------------------8条线段------
                //线段21：屏幕点
                double x21 = xFrom + 10 * Math.Cos(m_Angle * Math.PI / 180);
                double y21 = yFrom - 10 * Math.Sin(m_Angle * Math.PI / 180);
                //线段22，线段23
                double x22 = xTo - 10 * Math.Cos(m_Angle * Math.PI / 180);
                double y22 = yTo + 10 * Math.Sin(m_Angle * Math.PI / 180);
                //线段31，线段32，线段33
                double x31 = xTemp + 20 * Math.Cos(m_Angle * Math.PI / 180);
                double y31 = yTemp - 20 * Math.Sin(m_Angle * Math.PI / 180);
                double x32 = xTemp - 20 * Math.Cos(m_Angle * Math.PI / 180);
                double y32 = yTemp + 20 * Math.Sin(m_Angle * Math.PI / 180);
                //线段33，线段34，线段35
                double x33 = xTemp + 16 * Math.Cos(m_Angle * Math.PI / 180);
                double y33 = yTemp - 16 * Math.Sin(m_Angle * Math.PI / 180);
                double x34 = xTemp - 16 * Math.Cos(m_Angle * Math.PI / 180);
                double y34 = yTemp + 16 * Math.Sin(m_Angle * Math.PI / 180);
                //线段35，线段36，线段37
                double x35 = xTemp + 8 * Math.Cos(m_Angle * Math.PI / 180);
                double y35 = yTemp - 8 * Math.Sin(m_Angle * Math.PI / 180);
                double x36 = xTemp - 8 * Math.Cos(m_Angle * Math.PI / 180);
                double y36 = yTemp + 8 * Math.Sin(m_Angle * Math.PI / 180);
                //线段37，线段38
                double x37 = xTemp + 4 * Math.Cos(m_Angle * Math.PI / 180);
                double y37 = yTemp - 4 * Math.Sin(m_Angle * Math.PI / 180);
                double x38 = xTemp - 4 * Math.Cos(m_Angle * Math.PI / 180);
                double y38 = yTemp + 4 * Math.Sin(m_Angle * Math.PI / 180);

                // Draws the main line as two pieces: from 10 px after the start to 20 px before
                // the midpoint, and from 20 px past the midpoint to 10 px before the end. If
                // GetAngle gives 0 for a segment from screen (0,100) to (200,100), the pieces run
                // x 10 to 80 and x 120 to 190.
                p1 = new PointF((float)x21, (float)y21);
                p2 = new PointF((float)x32, (float)y32);
                pPath1.StartFigure();
                pPath1.AddLine(p1, p2);
                pPath1.CloseFigure();
                p1 = new PointF((float)x31, (float)y31);
                p2 = new PointF((float)x22, (float)y22);
                pPath1.StartFigure();
                pPath1.AddLine(p1, p2);
                pPath1.CloseFigure();
                GraphPart pGraphPart5 = new GraphPart();
                pGraphPart5.GPath = pPath1;
                pGraphPart5.GType = enumGraphType.Line;
                pGraphParts.Add(pGraphPart5);
                // pLast is still empty on the first segment, so arcs start with the second
                // segment, drawn around the vertex it shares with the previous one.
                if (!pLast.IsEmpty)
                {
                    pPath.StartFigure();
                    //计算起始角和角度
                    m_Angle = 360 - MapCalculate.GetAngle(FromPoint, ToPoint);
                    // 360 minus the angle converts it to GDI+ arc angles, which run clockwise on
                    // the y-down screen. sweepAngle holds the previous segment's backward
                    // direction, so the arc links the 10 px gaps left at both ends of the vertex
                    // on a circle of radius 10 from the 20-by-20 box.
                    if (m_Angle > sweepAngle)
                    {
                        // All four cases end the arc at m_Angle and take the way round that covers
                        // at least 180 degrees. From 90 to 200 the sweep is -250, from 10 to 300
                        // it is 290, from 200 to 90 it is 250, and from 300 to 50 it is -250.
                        if (Math.Abs(m_Angle - sweepAngle) <= 180)
                        {
                            pPath.AddArc(xFrom - 10, yFrom - 10, 20, 20, (float)sweepAngle, -(float)(360 - (m_Angle - sweepAngle)));
                        }
                        else
                        {
                            pPath.AddArc(xFrom - 10, yFrom - 10, 20, 20, (float)sweepAngle, (float)(m_Angle - sweepAngle));
                        }
                    }
                    else
                    {
                        if (Math.Abs(m_Angle - sweepAngle) <= 180)
                        {
                            pPath.AddArc(xFrom - 10, yFrom - 10, 20, 20, (float)sweepAngle, (float)(360 - Math.Abs(m_Angle - sweepAngle)));
                        }
                        else
                        {
                            pPath.AddArc(xFrom - 10, yFrom - 10, 20, 20, (float)sweepAngle, (float)(m_Angle - sweepAngle));
                        }
                    }

                }
                // pLast only marks that a previous segment exists. sweepAngle stores this
                // segment's direction from its end back to its start, for the next arc.
                pLast = p2;
                sweepAngle = 360 - MapCalculate.GetAngle(ToPoint, FromPoint);

                System.Drawing.Drawing2D.GraphicsPath pPath2 = new System.Drawing.Drawing2D.GraphicsPath();
                GraphPart pGraphPart2 = new GraphPart();
                // Draws tick marks. ScreenCalculate.GetVertex gets the segment's screen ends, a
                // point on it and 4, once with true and once with false. For each pair of
                // positions two lines are drawn, each joining the true result at one position to
                // the false result at the other.
                P = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x33, y33, 4, true);
                double[] P1 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x33, y33, 4, false);
                double[] P2 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x35, y35, 4, true);
                double[] P3 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x35, y35, 4, false);
                p1 = new PointF((float)P[0], (float)P[1]);
                p2 = new PointF((float)P1[0], (float)P1[1]);
                p3 = new PointF((float)P2[0], (float)P2[1]);
                p4 = new PointF((float)P3[0], (float)P3[1]);
                pPath2.StartFigure();
                pPath2.AddLine(p1, p4);
                pPath2.CloseFigure();
                pPath2.StartFigure();
                pPath2.AddLine(p2, p3);
                pPath2.CloseFigure();

                // Positions are used in pairs: 16 and 8 px ahead of the midpoint, then 4 px ahead
                // and 4 px behind, then 8 and 16 px behind. All of them lie inside the main line's
                // 40 px gap.
                P = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x37, y37, 4, true);
                P1 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x37, y37, 4, false);
                P2 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x38, y38, 4, true);
                P3 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x38, y38, 4, false);
                p1 = new PointF((float)P[0], (float)P[1]);
                p2 = new PointF((float)P1[0], (float)P1[1]);
                p3 = new PointF((float)P2[0], (float)P2[1]);
                p4 = new PointF((float)P3[0], (float)P3[1]);
                pPath2.StartFigure();
                pPath2.AddLine(p1, p4);
                pPath2.CloseFigure();
                pPath2.StartFigure();
                pPath2.AddLine(p2, p3);
                pPath2.CloseFigure();
                P = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x36, y36, 4, true);
                P1 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x36, y36, 4, false);
                P2 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x34, y34, 4, true);
                P3 = ScreenCalculate.GetVertex(xFrom, yFrom, xTo, yTo, x34, y34, 4, false);
                p1 = new PointF((float)P[0], (float)P[1]);
                p2 = new PointF((float)P1[0], (float)P1[1]);
                p3 = new PointF((float)P2[0], (float)P2[1]);
                p4 = new PointF((float)P3[0], (float)P3[1]);
                pPath2.StartFigure();
                pPath2.AddLine(p1, p4);
                pPath2.CloseFigure();
                pPath2.StartFigure();
                pPath2.AddLine(p2, p3);
                pPath2.CloseFigure();


                // Each segment's ticks form their own Line part.
                pGraphPart2.GPath = pPath2;
                pGraphPart2.GType = enumGraphType.Line;
                pGraphParts.Add(pGraphPart2);


                pGraphPart.GPath = pPath;
                pGraphPart.GType = enumGraphType.Line;
                pGraphParts.Add(pGraphPart);
            }

            return pGraphParts;
        }
        #endregion
    }
}
