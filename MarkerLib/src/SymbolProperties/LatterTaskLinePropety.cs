/*
 * Defines a smoothed line symbol of 2 to 10 control points. Calculate builds the preview polyline
 * the same way as the other line symbols, but smooths it when the control points are joined by
 * PCToLine. GetGraphParts samples the curve at fractions of its length and draws a pair of side
 * strokes along each sample step into gp1. It skips the stretch between 6/13 and 7/13, and instead
 * draws three crosses there into gp. Both paths are returned as Line parts, crosses first.
 * CalculateCoord returns null.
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
    public class LatterTaskLinePropety : BaseProperty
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
                // Only the multi-point line is smoothed; the single-point preview stays a straight
                // line to the mouse.
                pPolyline.Smooth(0);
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
            ICurve curve = geometry as ICurve;
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gp1 = new GraphicsPath();
            IPoint pf = curve.FromPoint;
            IPoint pt = curve.ToPoint;

            int x1, y1, x2, y2;
            screenTrans.FromMapPoint(pf, out x1, out y1);
            screenTrans.FromMapPoint(pt, out x2, out y2);

            int px, py;
            double actLength = screenTrans.ToPoints(curve.Length) * 4 / 3;
            double angle = 0;
            double x, y;
            double[] Left1 = new double[2];
            double[] Right1 = new double[2];

            double[] Left2 = new double[2];
            double[] Right2 = new double[2];

            PointF pfLeft1, pfRight1, pfLeft2, pfRight2, p1F, p2F, p3F, p4F;
            double lineWidth = 0.0;

            // One sampling step per 10 units of actLength, truncated; for example, 260 gives 26
            // steps of 1/26 each. Below 10 the count is 0 and the step becomes infinity. The first
            // loop then makes no passes, and the second makes exactly one.
            int intPartCount = (int)(actLength / 10);
            //获取X处的据中线的距离
            IPoint temPoint = new PointClass();

            // The true argument makes the distance a ratio of the curve length. p1F and p2F are
            // therefore the screen points at 6/13 and 7/13, bounding a middle gap 1/13 of the
            // curve long.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, (6 / 13.0), true, temPoint);
            screenTrans.FromMapPoint(temPoint, out px, out py);
            p1F = new PointF(px, py);
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, (7 / 13.0), true, temPoint);
            screenTrans.FromMapPoint(temPoint, out px, out py);
            p2F = new PointF(px, py);

            // len is the straight screen distance across the gap, and the side strokes use width
            // len/30. For example, a 30 px gap gives 1 px.
            double len = Math.Sqrt((p1F.X - p2F.X) * (p1F.X - p2F.X) + (p1F.Y - p2F.Y) * (p1F.Y - p2F.Y));
            lineWidth = len / 30;

            x = x1;
            y = y1;
            // First loop: each step joins the previous sample (x, y) to the next sample, moving
            // from the start toward 6/13.
            for (double i = 1 / (double)intPartCount; i <= (6 / 13.0); i += 1 / (double)intPartCount)
            {
                IPoint temP = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, temP);
                screenTrans.FromMapPoint(temP, out px, out py);
                pfLeft1 = new PointF((float)x, (float)y);
                pfRight1 = new PointF(px, py);
                angle = MapCalculate.GetAngle2(screenTrans, pfLeft1, pfRight1);

                // The step's start is moved 2*ratio pixels toward its end along the screen angle.
                // This leaves a small break between strokes at each shared sample.
                pfLeft1.X += (float)(2 * ratio * Math.Cos(angle * Math.PI / 180));
                pfLeft1.Y -= (float)(2 * ratio * Math.Sin(angle * Math.PI / 180));
                // GetVertex gives the left and right points at width lineWidth around the moved
                // start (Left1, Right1) and around the step end (Left2, Right2). The code then
                // joins left to left and right to right, giving two strokes that flank the step.
                Left1 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfLeft1.X, pfLeft1.Y, lineWidth, true);
                Right1 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfLeft1.X, pfLeft1.Y, lineWidth, false);
                Left2 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfRight1.X, pfRight1.Y, lineWidth, true);
                Right2 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfRight1.X, pfRight1.Y, lineWidth, false);

                pfLeft2 = new PointF((float)Left1[0], (float)Left1[1]);
                pfRight2 = new PointF((float)Right1[0], (float)Right1[1]);
                p3F = new PointF((float)Left2[0], (float)Left2[1]);
                p4F = new PointF((float)Right2[0], (float)Right2[1]);

                gp1.StartFigure();
                gp1.AddLine(pfLeft2, p3F);
                gp1.CloseFigure();
                gp1.StartFigure();
                gp1.AddLine(pfRight2, p4F);
                gp1.CloseFigure();

                x = px;
                y = py;
            }

            // The second run restarts from the 7/13 point so the middle gap stays empty. Its first
            // sample is at 71/130, which is 1/130 of the curve past 7/13, whatever the step size.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, (7 / 13.0), true, temPoint);
            screenTrans.FromMapPoint(temPoint, out px, out py);
            x = px;
            y = py;

            // Samples are taken only while i < 1, so the last pair of strokes ends at the last
            // sample before the curve's end, not at ToPoint.
            for (double i = 71 / 130.0; i < 1; i += 1 / (double)intPartCount)
            {
                IPoint temP = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, temP);
                screenTrans.FromMapPoint(temP, out px, out py);
                pfLeft1 = new PointF((float)x, (float)y);
                pfRight1 = new PointF(px, py);
                angle = MapCalculate.GetAngle2(screenTrans, pfLeft1, pfRight1);

                pfLeft1.X += (float)(2 * ratio * Math.Cos(angle * Math.PI / 180));
                pfLeft1.Y -= (float)(2 * ratio * Math.Sin(angle * Math.PI / 180));
                Left1 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfLeft1.X, pfLeft1.Y, lineWidth, true);
                Right1 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfLeft1.X, pfLeft1.Y, lineWidth, false);
                Left2 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfRight1.X, pfRight1.Y, lineWidth, true);
                Right2 = ScreenCalculate.GetVertex(pfLeft1.X, pfLeft1.Y, pfRight1.X, pfRight1.Y, pfRight1.X, pfRight1.Y, lineWidth, false);

                pfLeft2 = new PointF((float)Left1[0], (float)Left1[1]);
                pfRight2 = new PointF((float)Right1[0], (float)Right1[1]);
                p3F = new PointF((float)Left2[0], (float)Left2[1]);
                p4F = new PointF((float)Right2[0], (float)Right2[1]);
                gp1.StartFigure();
                gp1.AddLine(pfLeft2, p3F);
                gp1.CloseFigure();
                gp1.StartFigure();
                gp1.AddLine(pfRight2, p4F);
                gp1.CloseFigure();

                x = px;
                y = py;
            }

            // The gap is divided into sevenths along the direction from p1F to p2F. Crosses span
            // 1/7 to 2/7, 3/7 to 4/7 and 5/7 to 6/7, with width len/14; for example, a 28 px gap
            // gives crosses 4 px long and 2 px wide.
            angle = MapCalculate.GetAngle2(screenTrans, p1F, p2F);
            lineWidth = len / 14;
            x = p1F.X + len / 7 * Math.Cos(angle * Math.PI / 180);
            y = p1F.Y - len / 7 * Math.Sin(angle * Math.PI / 180);
            double xx = p1F.X + len * 2 / 7 * Math.Cos(angle * Math.PI / 180);
            double yy = p1F.Y - len * 2 / 7 * Math.Sin(angle * Math.PI / 180);

            Left1 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, x, y, lineWidth, true);
            Right1 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, x, y, lineWidth, false);
            Left2 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, xx, yy, lineWidth, true);
            Right2 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, xx, yy, lineWidth, false);

            pfLeft1 = new PointF((float)Left1[0], (float)Left1[1]);
            pfRight1 = new PointF((float)Right1[0], (float)Right1[1]);
            pfLeft2 = new PointF((float)Left2[0], (float)Left2[1]);
            pfRight2 = new PointF((float)Right2[0], (float)Right2[1]);

            gp.StartFigure();
            // Joining the near-left point to the far-right point, and the near-right point to the
            // far-left point, makes the two diagonals of an X.
            gp.AddLine(pfLeft1, pfRight2);
            gp.CloseFigure();
            gp.StartFigure();
            gp.AddLine(pfRight1, pfLeft2);
            gp.CloseFigure();

            x = p1F.X + len * 3 / 7 * Math.Cos(angle * Math.PI / 180);
            y = p1F.Y - len * 3 / 7 * Math.Sin(angle * Math.PI / 180);
            xx = p1F.X + len * 4 / 7 * Math.Cos(angle * Math.PI / 180);
            yy = p1F.Y - len * 4 / 7 * Math.Sin(angle * Math.PI / 180);

            Left1 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, x, y, lineWidth, true);
            Right1 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, x, y, lineWidth, false);
            Left2 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, xx, yy, lineWidth, true);
            Right2 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, xx, yy, lineWidth, false);

            pfLeft1 = new PointF((float)Left1[0], (float)Left1[1]);
            pfRight1 = new PointF((float)Right1[0], (float)Right1[1]);
            pfLeft2 = new PointF((float)Left2[0], (float)Left2[1]);
            pfRight2 = new PointF((float)Right2[0], (float)Right2[1]);

            gp.StartFigure();
            gp.AddLine(pfLeft1, pfRight2);
            gp.CloseFigure();
            gp.StartFigure();
            gp.AddLine(pfRight1, pfLeft2);
            gp.CloseFigure();

            x = p1F.X + len * 5 / 7 * Math.Cos(angle * Math.PI / 180);
            y = p1F.Y - len * 5 / 7 * Math.Sin(angle * Math.PI / 180);
            xx = p1F.X + len * 6 / 7 * Math.Cos(angle * Math.PI / 180);
            yy = p1F.Y - len * 6 / 7 * Math.Sin(angle * Math.PI / 180);

            Left1 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, x, y, lineWidth, true);
            Right1 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, x, y, lineWidth, false);
            Left2 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, xx, yy, lineWidth, true);
            Right2 = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, xx, yy, lineWidth, false);

            pfLeft1 = new PointF((float)Left1[0], (float)Left1[1]);
            pfRight1 = new PointF((float)Right1[0], (float)Right1[1]);
            pfLeft2 = new PointF((float)Left2[0], (float)Left2[1]);
            pfRight2 = new PointF((float)Right2[0], (float)Right2[1]);

            gp.StartFigure();
            gp.AddLine(pfLeft1, pfRight2);
            gp.CloseFigure();
            gp.StartFigure();
            gp.AddLine(pfRight1, pfLeft2);
            gp.CloseFigure();

            // gp holds only the three crosses and gp1 only the side strokes; they go into the
            // collection in that order.
            GraphPart gPart = new GraphPart();
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Line;
            gpc.Add(gPart);

            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = gp1;
            gPart1.GType = enumGraphType.Line;
            gpc.Add(gPart1);

            return gpc;
        }
    }
}
