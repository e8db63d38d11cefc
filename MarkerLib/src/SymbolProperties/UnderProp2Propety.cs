/*
 * Defines a smoothed line symbol of two or three control points. Calculate builds the preview
 * polyline: straight for one control point, otherwise joined by PCToLine and smoothed.
 * CalculateCoord returns null. GetGraphParts traces the curve in screen pixels as a chain of short
 * lines in gp1. It also draws two short side strokes near each end of the curve in gp. It returns
 * gp as a Line part and then gp1 as a part with no type set.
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
    public class UnderProp2Propety : BaseProperty
    {
        public override int MaxPointCount
        {
            get
            {
                return 3;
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
            ISegmentCollection segCol = (ISegmentCollection)geometry;
            GraphicsPath gp = new GraphicsPath();
            GraphicsPath gp1 = new GraphicsPath();
            IPoint pf = curve.FromPoint;
            IPoint pt = curve.ToPoint;

            int x1, y1, x2, y2;
            screenTrans.FromMapPoint(pf, out x1, out y1);
            screenTrans.FromMapPoint(pt, out x2, out y2);

            int x, y, px, py;
            double angle = MapCalculate.GetAngle(pf, pt);
            double actLength = screenTrans.ToPoints(curve.Length) * 4 / 3;
            double[] Left = new double[2];
            double[] Right = new double[2];
            PointF pfLeft, pfRight, p1F, p2F;
            // The end-stroke width grows with the curve's screen length and with ratio, and has a
            // floor of 5. For example, an actLength of 600 at ratio 1 gives 10, while 120 gives 2,
            // which is raised to 5.
            double lineWidth = actLength * ratio / 60;
            if (lineWidth < 5) lineWidth = 5;
            //绘制内部随虚线的变化而变化
            int intPartCount = (int)(actLength / 2);
            x = x1;
            y = y1;
            for (int i = 1; i < intPartCount; i++)
            {
                IPoint temPoint = new PointClass();
                double PartP = (i / (double)(intPartCount));
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, PartP, true, temPoint);
                screenTrans.FromMapPoint(temPoint, out px, out py);
                p1F = new PointF(x, y);
                p2F = new PointF(px, py);
                gp1.StartFigure();
                gp1.AddLine(p1F, p2F);
                gp1.CloseFigure();

                x = px;
                y = py;
            }
            p1F = new PointF(x, y);
            p2F = new PointF(x2, y2);
            gp1.StartFigure();
            gp1.AddLine(p1F, p2F);
            gp1.CloseFigure();

            //点划线绘制
            double cutPercentG = 0;
            // cutPercentG is the fraction of the curve at which the end strokes sit. Between 60
            // and 400 it corresponds to a fixed 15 units of actLength (300 gives 0.05); outside
            // that range it is 4%.
            if (actLength < 400 && actLength > 60)
            {
                cutPercentG = 15 / actLength;
            }
            else
            {
                cutPercentG = 0.04;
            }
            //绘制线段开始处
            IPoint temPointeF = new PointClass();
            // Finds the screen points at cutPercentG and 1.25 times it; at 0.05, these are 5% and
            // 6.25% along the curve.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, cutPercentG, true, temPointeF);
            screenTrans.FromMapPoint(temPointeF, out x, out y);
            p1F = new PointF(x, y);
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, cutPercentG * 1.25, true, temPointeF);
            screenTrans.FromMapPoint(temPointeF, out x, out y);
            p2F = new PointF(x, y);

            // Both start-end calls pass true, one around p1F and one around p2F. Each result is
            // joined to its own centre point, giving two strokes on the same side of the line.
            double[] LeftEndP = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, p1F.X, p1F.Y, lineWidth, true);
            double[] RightEndP = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, p2F.X, p2F.Y, lineWidth, true);
            pfLeft = new PointF((float)LeftEndP[0], (float)LeftEndP[1]);
            pfRight = new PointF((float)RightEndP[0], (float)RightEndP[1]);
            // These figures are started but never closed; for a single line, this draws the same
            // as a closed figure.
            gp.StartFigure();
            gp.AddLine(pfLeft, p1F);
            gp.StartFigure();
            gp.AddLine(pfRight, p2F);

            //绘制线段结束处根据切割的比例cutPercent;
            temPointeF = new PointClass();
            // The far end mirrors the start: the points lie at 1 - cutPercentG and 1 -
            // 1.25*cutPercentG, so here p1F to p2F points back toward the start.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1 - cutPercentG, true, temPointeF);
            screenTrans.FromMapPoint(temPointeF, out x, out y);
            p1F = new PointF(x, y);
            temPointeF = new PointClass();
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, 1 - cutPercentG * 1.25, true, temPointeF);
            screenTrans.FromMapPoint(temPointeF, out x, out y);
            p2F = new PointF(x, y);

            // The far-end calls pass false where the start end passed true.
            LeftEndP = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, p1F.X, p1F.Y, lineWidth, false);
            RightEndP = ScreenCalculate.GetVertex(p1F.X, p1F.Y, p2F.X, p2F.Y, p2F.X, p2F.Y, lineWidth, false);
            pfLeft = new PointF((float)LeftEndP[0], (float)LeftEndP[1]);
            pfRight = new PointF((float)RightEndP[0], (float)RightEndP[1]);
            gp.StartFigure();
            gp.AddLine(pfLeft, p1F);
            gp.StartFigure();
            gp.AddLine(pfRight, p2F);

            GraphPart gPart = new GraphPart();
            gPart.GPath = gp;
            gPart.GType = enumGraphType.Line;
            gpc.Add(gPart);

            // Unlike gPart, gPart1 is added without a GType.
            GraphPart gPart1 = new GraphPart();
            gPart1.GPath = gp1;
            gpc.Add(gPart1);

            return gpc;
        }
    }
}
