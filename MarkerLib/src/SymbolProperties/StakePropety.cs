/*
 * Draws a row of short ticks across a smoothed curve, with no line along the curve itself.
 * Calculate builds the sketch polyline from the control points and the mouse point. GetGraphParts
 * samples the curve at equal fractions of its length and returns all the ticks in one Line part.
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
    /// 铁杆庄稼属性类
    /// </summary>
    [Serializable]
    public class StakePropety : BaseProperty
    {
        /// <summary>
        /// 最大点数
        /// </summary>
        public override int MaxPointCount
        {
            // This symbol uses between two and ten control points.
            get
            {
                return 10;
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
        /// One point gives a straight segment to the mouse. More points are joined by PCToLine and
        /// smoothed with Smooth(0).
        /// </summary>
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate( IActiveView pActiveView, IPoint mouseMovePoint)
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
        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans,float ratio)
        {
            ESRI.ArcGIS.Display.IDisplayTransformation displayTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphPartCollections partCollection = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath path = new GraphicsPath();
            IPoint fPoint = curve.FromPoint;
            IPoint eToPoint = curve.ToPoint;
            int fx, fy;
            displayTrans.FromMapPoint(fPoint, out fx, out fy);
            int tx, ty;
            displayTrans.FromMapPoint(eToPoint, out tx, out ty);
            int x1, y1, x2, y2;
            double length = displayTrans.ToPoints(curve.Length) * 4 / 3;
            double arrowLength = length * ratio / 80;
            double arrowWidth = length * ratio / 100;
            double t, s, r;
            PointF p, p1;
            // One tick is drawn per step of 1/division; length 100 gives division 20 and 19 ticks
            // at 5%, 10% … 95%. Below a length of 10, division is 0 or 1 and the loop adds no
            // tick, leaving an empty path.
            int division = (int)(length /5);
            x1 =fx;
            y1 =fy;
            int i = 1;
            for (; i< division;i++)
            {    
                r = (double)i / division;
                IPoint OutputPt = new PointClass();
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, r, true, OutputPt);
                displayTrans.FromMapPoint(OutputPt, out x2, out y2);
                // Each tick is built at the current sample with GetVertex, using the chord from
                // the previous sample to the current one; the two calls differ only in the flag.
                // The offset of 6 is fixed, so tick size does not follow length or ratio. x1 and
                // y1 start at the curve's start point.
                double[] v = ScreenCalculate.GetVertex((double)x1, (double)y1, (double)x2, (double)y2,  (double)x2, (double)y2, 6, true);
                double[] v2 = ScreenCalculate.GetVertex((double)x1, (double)y1, (double)x2, (double)y2, (double)x2, (double)y2, 6, false);
                p = new PointF((float)v[0], (float)v[1]);
                p1 = new PointF((float)v2[0], (float)v2[1]);
                path.StartFigure();
                path.AddLine(p, p1);
                path.CloseFigure();
                x1 = x2;
                y1 = y2;
                
            }
            // The single path is returned as one Line part.
            GraphPart gp1 = new GraphPart();
            gp1.GPath = path;
            gp1.GType = enumGraphType.Line;
            partCollection.Add(gp1);
            return partCollection;
        }
 

    }
}
