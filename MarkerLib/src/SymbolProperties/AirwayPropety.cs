/*
 * Builds a route symbol. Calculate turns the control points and the current mouse point into a
 * polyline for the sketch. GetGraphParts turns a finished curve into screen-space drawing parts: a
 * segmented line with a gap a little past the middle, a small mark drawn in that gap, and an arrow
 * at the end. All sizes come from the curve's displayed length and the ratio argument, so they
 * grow with the drawn length. The parts are returned in a fixed order: the mark, then the line,
 * then the end arrow.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;
using System.Drawing;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 航路属性类
    /// </summary>
    [Serializable]
    public class AirwayPropety : BaseProperty
    {
        /// <summary>
        /// 最大点数
        /// </summary>
        public override int MaxPointCount
        {
            get
            {
                return 30;
            }
        }
        /// <summary>
        /// 最小点数
        /// </summary>
        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// With one control point the preview is a straight segment from that point to the mouse.
        /// With more points, MapCalculate.PCToLine builds the line from the points and the mouse
        /// point, and Smooth(0) turns it into a curve that GetGraphParts later samples by fraction
        /// of length.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection ipoint = ControlPoints;
            IPolyline polyline = null;
            IGeometry geometry = null;
            if (ipoint.PointCount ==1)
            {
                 IPoint fromPoint = new ESRI.ArcGIS.Geometry.PointClass();
                 fromPoint = ipoint.get_Point(0);
                 polyline = new ESRI.ArcGIS.Geometry.PolylineClass();
                 polyline.FromPoint = fromPoint;
                 polyline.ToPoint = mouseMovePoint;
                 geometry = polyline;
            }
            else
            {
                polyline = MapCalculate.PCToLine(ipoint,mouseMovePoint);
                polyline.Smooth(0);
                geometry = polyline; 
            }
            return geometry;
        }
        /// <summary>
        /// Always returns null.
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        {
            return null;
        }
        /// <summary>
        /// 获取图形元素的集合
        /// </summary>
        public override GraphPartCollections  GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans,float ratio)
        {
            // The geometry must be an ICurve and trans an IDisplayTransformation. Both casts use
            // as, so any other type leaves a null reference that fails at its first use below.
            ESRI.ArcGIS.Display.IDisplayTransformation displayTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphPartCollections partCollection = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath arrowGP = new GraphicsPath();
            GraphicsPath dashGP = new GraphicsPath();
            GraphicsPath virtualGP = new GraphicsPath();
            IPoint fPoint = curve.FromPoint;
            IPoint eToPoint = curve.ToPoint;
            int fx, fy;
            displayTrans.FromMapPoint(fPoint, out fx, out fy);
            int tx, ty;
            displayTrans.FromMapPoint(eToPoint, out tx, out ty);
            int x2, y2;
            double x1, y1;
            // The curve's screen length, scaled by 4/3, drives every size below. Example: length
            // 300 and ratio 1 give arrowLength 3, which is raised to the floor of 4, and
            // arrowWidth of about 3.33.
            double length = displayTrans.ToPoints(curve.Length) * 4 / 3;
            double arrowLength = length * ratio / 100;
            double arrowWidth = length * ratio / 90;
            if (arrowLength < 4)
            {
                arrowLength = 4;
            }
            double arrowLineWidth = length * ratio / 80;
            if (arrowLineWidth < 2)
            {
                arrowLength = 2;
            }
            // division sets the sampling step of 1/division; length 300 gives 30 steps of about
            // 3.3% of the curve each. If length is under 10, division is 0 and the step becomes
            // positive infinity, so the first loop is skipped and the second runs once.
            int division = (int)(length / 10);
            x1 =fx;
            y1=fy;
            PointF p1, p2;
            double i=(double)1/division;
            // Samples from the start up to 5/11 of the curve and adds each chord as its own
            // figure. x1 and y1 carry the previous screen point so the chords join end to end.
            for(; i<=5.0/11;i+=(double)1/division)
            {    
                IPoint OutputPt = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, OutputPt);
                displayTrans.FromMapPoint(OutputPt, out x2, out y2);
                p1 =new PointF((float)x1,(float)y1);
                p2 =new PointF(x2,y2);
                dashGP.StartFigure();
                dashGP.AddLine(p1,p2);
                dashGP.CloseFigure();
                x1 = x2;
                y1 = y2;
            }
            // p keeps the point where the first run stopped, and p3 is the point at 5.7/11. The
            // stretch between them is left open for the mark built below.
            PointF p = new PointF((float)x1, (float)y1);
            IPoint otp = new PointClass();
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, (double)5.7 / 11, true, otp);
            displayTrans.FromMapPoint(otp, out x2, out y2);
            x1 = x2;
            y1 = y2;
            PointF p3 = new PointF((float)x1, (float)y1);
            i =(double) 5.7 / 11;
            // The second run continues from p3 in the same steps. i stays below 1, so the stretch
            // after the last sample is not added to dashGP.
            for (; i<1; i+=(double)1/division)
            {
                IPoint OutputPt = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, OutputPt);
                displayTrans.FromMapPoint(OutputPt, out x2, out y2);
                p1 = new PointF((float)x1, (float)y1);
                p2 = new PointF(x2, y2);
                dashGP.StartFigure();
                dashGP.AddLine(p1, p2);
                dashGP.CloseFigure();
                x1 = x2;
                y1 = y2;
            }

            // The gap ends are converted back to map points for GetAngle. An angle of exactly 90
            // is swapped with 270 and the reverse; every other angle passes unchanged.
            IPoint OtputPoint4 = displayTrans.ToMapPoint((int)p.X, (int)p.Y);
            IPoint OutputPoint5 = displayTrans.ToMapPoint((int)p3.X, (int)p3.Y);
            double a = MapCalculate.GetAngle(OtputPoint4, OutputPoint5);
            if (a == 90)
            {
                a = 270;
            }
            else
                if (a == 270)
                {
                    a = 90;
                }

            // Both GetVertex calls use the line p→p3 and the base point p and differ only in the
            // flag, giving p01 and p02. The same pair is repeated at x1,y1, offset by arrowWidth
            // along angle a (y is subtracted because screen y grows downward). Together these make
            // the four corners of the closed figure p01, p02, p4, p2.
            double[] v = ScreenCalculate.GetVertex(p.X, p.Y, p3.X, p3.Y, p.X, p.Y, arrowLength, true);
            double[] v2 = ScreenCalculate.GetVertex(p.X, p.Y, p3.X, p3.Y, p.X, p.Y, arrowLength, false);
            PointF p01 = new PointF((float)v[0], (float)v[1]);
            PointF p02 = new PointF((float)v2[0], (float)v2[1]);
            x1 = p.X + arrowWidth * Math.Cos(a * Math.PI / 180);
            y1 = p.Y - arrowWidth * Math.Sin(a * Math.PI / 180);
            p1 = new PointF((float)x1, (float)y1);
            v = ScreenCalculate.GetVertex(x1, y1, p3.X, p3.Y, x1, y1, arrowLength, true);
            v2 = ScreenCalculate.GetVertex(x1, y1, p3.X, p3.Y, x1, y1, arrowLength, false);
            p2 = new PointF((float)v[0], (float)v[1]);
            PointF p4 = new PointF((float)v2[0], (float)v2[1]);
            arrowGP.StartFigure();
            arrowGP.AddLines(new PointF[] { p01, p02, p4, p2 });
            arrowGP.CloseFigure();
            // The sizes are recomputed as length*ratio/50, e.g. 6 for length 300 and ratio 1. The
            // chevron p02, p2, p01 is left open, with its tip p2 at twice that distance along a. A
            // final line runs from p1 out to three times that distance.
            arrowLength = length * ratio / 50;
            arrowWidth = length * ratio / 50;
            x1 = p.X + arrowWidth * Math.Cos(a * Math.PI / 180);
            y1 = p.Y - arrowWidth * Math.Sin(a * Math.PI / 180);
            v = ScreenCalculate.GetVertex(x1, y1, p3.X, p3.Y, x1, y1, arrowLength, true);
            v2 = ScreenCalculate.GetVertex(x1, y1, p3.X, p3.Y, x1, y1, arrowLength, false);

            p01 = new PointF((float)v[0], (float)v[1]);
            p02 = new PointF((float)v2[0], (float)v2[1]);
     
            x1 = p.X + arrowWidth* 2 * Math.Cos(a * Math.PI / 180);
            y1 = p.Y - arrowWidth* 2 * Math.Sin(a * Math.PI / 180);
            p2 = new PointF((float)x1, (float)y1);
            arrowGP.StartFigure();
            arrowGP.AddLines(new PointF[] { p02, p2, p01  });
         
            x1 = p.X + arrowWidth * 3 * Math.Cos(a * Math.PI / 180);
            y1 = p.Y - arrowWidth * 3 * Math.Sin(a * Math.PI / 180);
            p = new PointF((float)x1, (float)y1);
            arrowGP.StartFigure();
            arrowGP.AddLine(p1, p);
            arrowGP.CloseFigure();
                
            
            // Both parts are added as Line parts, the mark first and the segmented line second.
            GraphPart gp1 = new GraphPart();
            gp1.GPath = arrowGP;
            gp1.GType = enumGraphType.Line;
            partCollection.Add(gp1);
            GraphPart gp2 = new GraphPart();
            gp2.GPath = dashGP;
            gp2.GType = enumGraphType.Line;
            partCollection.Add(gp2);

            // The end-arrow size depends on length. Under 400 the fraction is 1-12/length with
            // width 4 (length 300 gives 0.96). Over 1000 it is 1-40/length with width 13 (length
            // 2000 gives 0.98). Otherwise the fraction is 0.97 with width length*ratio/100, e.g. 5
            // for length 500 and ratio 1.
            arrowWidth = length * ratio / 100;
            if (length < 400)
            {
                arrowLength = 1 - 12/length;
                arrowWidth = 4;
            }
            else
                if (length > 1000)
                {
                    arrowLength = 1 - 40/length;
                    arrowWidth = 13;
                }
                else
                {
                    arrowLength = 0.97;
                }
            // DrawArrow receives the width and the fraction, and its part is appended last.
            GraphPart gp3 = MapCalculate.DrawArrow(curve, displayTrans, arrowWidth, arrowLength);
            partCollection.Add(gp3);
            return partCollection;
        }
 

    }
}
