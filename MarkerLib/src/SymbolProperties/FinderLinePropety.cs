/*
 * Defines a line symbol of 2 to 10 control points, drawn as a dashed line with short cross ticks.
 * Calculate builds the live polyline: with one control point it is a straight line to the mouse,
 * and otherwise MapCalculate.PCToLine joins the points and the mouse point. GetGraphParts walks
 * each segment in screen pixels. It puts the dashes into gp1, and the ticks plus a closing piece
 * per segment into gp. It adds a part referencing gp for every segment, then one Line part holding
 * all the dashes. CalculateCoord returns null.
 */
using System;

using System.Drawing.Drawing2D;
using System.Drawing;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using MarkerLib.Classes;
using ESRI.ArcGIS.Geodatabase;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class FinderLinePropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// get the min pont count
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Calculate the point and mousemovepoint get the geometry
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPC = this.ControlPoints;
            IPolyline pPolyline = null;
            IGeometry pLine = null;
            // Only exactly one point takes the straight-line branch; zero or several points go to
            // PCToLine.
            if (pPC.PointCount == 1)
            {
                IPoint fPoint = new PointClass();
                fPoint = pPC.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = fPoint;
                pPolyline.ToPoint = mouseMovePoint;
                pLine = pPolyline as IGeometry;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPC, mouseMovePoint);
                pLine = pPolyline as IGeometry;
            }
            return pLine;
        }

        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }

        /// <summary>
        ///  Get the GraphPathCollection
        /// </summary>
        /// <param name="geometry"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            IDisplayTransformation screenTrans = trans as IDisplayTransformation;
            GraphPartCollections gpc = new GraphPartCollections();
            ISegmentCollection segCol = geometry as ISegmentCollection;
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gp1 = new GraphicsPath();
            for (int i = 0; i < segCol.SegmentCount; i++)
            {
                ISegment seg = segCol.get_Segment(i);
                IPoint pf = seg.FromPoint;
                IPoint pt = seg.ToPoint;
                double angle = MapCalculate.GetAngle(pf, pt);
                // The exact vertical values 90 and 270 are exchanged; all other angles are used
                // unchanged, with screen Y decreasing for a positive sine below.
                if (angle == 90)
                {
                    angle = 270;
                }
                else if (angle == 270)
                {
                    angle = 90;
                }

                // A dash begins every 25*ratio px and runs 15*ratio px; partCount counts on the
                // same scaled step.
                double actLength = screenTrans.ToPoints(seg.Length) * 4 / 3;
                int[] dashInterval ={ 15 };   //控制点的设定

                //绘制虚线
                int svShortLine = 25;   //每段虚线长度
                // Truncated dash count. For example, at ratio 1 a segment with actLength 110 gives
                // 110/25 = 4 dashes, and any segment shorter than 25*ratio gives none.
                int partCount = (int)(actLength / (svShortLine * ratio));  //总体线段数目

                int x1, y1, x2, y2;
                screenTrans.FromMapPoint(pf, out x1, out y1);
                screenTrans.FromMapPoint(pt, out x2, out y2);
                //求出单段线的坐标
                double sX = x1;
                double sY = y1;
                double eX = 0.0;
                double eY = 0.0;

                int j = 0;
                // Each pass draws a 15*ratio dash from (sX, sY) along the angle, then moves the
                // start on by 25*ratio, leaving a 10*ratio gap before the next dash.
                for (j = 0; j < partCount; j++)
                {
                    double perStartX = sX;
                    double perStartY = sY;

                    eX = sX + dashInterval[0] * ratio * Math.Cos(angle * Math.PI / 180);
                    eY = sY - dashInterval[0] * ratio * Math.Sin(angle * Math.PI / 180);

                    PointF startP = new PointF((float)perStartX, (float)perStartY);
                    PointF endP = new PointF((float)eX, (float)eY);
                    gp1.StartFigure();
                    gp1.AddLine(startP, endP);
                    gp1.CloseFigure();

                    // GetVertex is asked for the left and right points at width 5*ratio around the
                    // dash end (Left1, Right1) and around the dash start (Left2, Right2). Each
                    // pair becomes one tick across the line.
                    double[] Left1 = ScreenCalculate.GetVertex(perStartX, perStartY, eX, eY, eX, eY, 5 * ratio, true);
                    double[] Right1 = ScreenCalculate.GetVertex(perStartX, perStartY, eX, eY, eX, eY, 5 * ratio, false);
                    double[] Left2 = ScreenCalculate.GetVertex(perStartX, perStartY, eX, eY, perStartX, perStartY, 5 * ratio, true);
                    double[] Right2 = ScreenCalculate.GetVertex(perStartX, perStartY, eX, eY, perStartX, perStartY, 5 * ratio, false);

                    PointF pfLeft1 = new PointF((float)Left1[0], (float)Left1[1]);
                    PointF pfRight1 = new PointF((float)Right1[0], (float)Right1[1]);
                    PointF pfLeft2 = new PointF((float)Left2[0], (float)Left2[1]);
                    PointF pfRight2 = new PointF((float)Right2[0], (float)Right2[1]);
                    // The first dash of every segment gets only its end tick, and the last dash of
                    // the last segment gets only its start tick. Every other dash gets both. When
                    // partCount is 1 on the last segment, the j == 0 branch wins.
                    if (j == 0)
                    {
                        gp.StartFigure();
                        gp.AddLine(pfLeft1, pfRight1);
                        gp.CloseFigure();
                    }
                    else if (i == segCol.SegmentCount - 1 && j == partCount - 1)
                    {
                        gp.StartFigure();
                        gp.AddLine(pfLeft2, pfRight2);
                        gp.CloseFigure();
                    }
                    else
                    {
                        gp.StartFigure();
                        gp.AddLine(pfLeft1, pfRight1);
                        gp.CloseFigure();

                        gp.StartFigure();
                        gp.AddLine(pfLeft2, pfRight2);
                        gp.CloseFigure();
                    }
                    //计算下一个中点
                    sX = sX + svShortLine * ratio * Math.Cos(angle * Math.PI / 180);
                    sY = sY - svShortLine * ratio * Math.Sin(angle * Math.PI / 180);
                }
                //绘制最后一部分
                PointF PstartP = new PointF((float)x2, (float)y2);
                PointF PendP = new PointF((float)eX, (float)eY);
                // When no dash was drawn, eX and eY are still 0. The segment's start is used
                // instead, so the whole segment becomes one solid line.
                if (PendP.X == 0 && PendP.Y == 0)
                {
                    PendP = new PointF(x1, y1);
                }
                gp.StartFigure();
                gp.AddLine(PstartP, PendP);
                gp.CloseFigure();

                // gp is created once before the loop, so every segment adds another part pointing
                // at the same growing path.
                GraphPart gPart = new GraphPart();
                gPart.GPath = gp;
                gpc.Add(gPart);
            }
            // The dashes of all segments were collected in gp1 and are emitted once, as a Line
            // part, after the loop.
            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = gp1;
            gPart1.GType = enumGraphType.Line;
            gpc.Add(gPart1);

            return gpc;
        }
    }
}
