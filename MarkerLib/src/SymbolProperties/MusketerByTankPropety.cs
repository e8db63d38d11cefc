/*
 * Builds a symbol along a smoothed curve: a solid line broken by two closed four-sided marks, each
 * with a crossbar, and finished with an arrow at the end. Calculate produces the sketch polyline
 * from the control points and the mouse point. GetGraphParts samples the finished curve in screen
 * space. The marks fill the stretches from 2/5 to 7/15 and from 8/15 to 3/5 of the curve's length,
 * and the solid runs fill the rest. All sizes scale with the curve's displayed length and the
 * ratio argument.
 */
using System;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;
using System.Drawing;
using ESRI.ArcGIS.Display;


namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public  class MusketerByTankPropety : BaseProperty
    {
        /// <summary>
        /// This symbol is defined by two or three control points.
        /// </summary>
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

        /// <summary>
        /// One control point gives a straight segment to the mouse. Otherwise PCToLine builds the
        /// line from the points and the mouse point, and Smooth(0) turns it into a curve.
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
        public override GraphPartCollections  GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans,float ratio)
        {
            // curve and displayTrans come from as casts, so a geometry that is not an ICurve, or a
            // transformation that is not an IDisplayTransformation, fails at first use. Example
            // sizes: length 300 and ratio 1 give extenlength 6, arrowWidth 3 and division 30.
            ESRI.ArcGIS.Display.IDisplayTransformation displayTrans = trans as ESRI.ArcGIS.Display.IDisplayTransformation;
            GraphPartCollections partCollection = new GraphPartCollections();
            ICurve curve = geometry as ICurve;
            GraphicsPath dashGP = new GraphicsPath();
            GraphicsPath virtualGP = new GraphicsPath();
            GraphicsPath arrowGP = new GraphicsPath();
            GraphicsPath crossGP = new GraphicsPath();
            IPoint fPoint = curve.FromPoint;
            IPoint eToPoint = curve.ToPoint;
            int fx, fy;
            displayTrans.FromMapPoint(fPoint, out fx, out fy);
            int tx, ty;
            displayTrans.FromMapPoint(eToPoint, out tx, out ty);
            int x1, y1, x2, y2;
            double length = displayTrans.ToPoints(curve.Length) * 4 / 3;
            double extenlength = length * ratio / 50;
            double arrowWidth = length * ratio / 100;
            double px,py;
            PointF p, p1, p2,p3,p4,p5,p6,p7,p8;
            // If length is under 10, division is 0 and the step is infinite. The first solid loop
            // is then skipped, leaving one chord from the start to p1, and each later loop runs
            // once at its starting fraction.
            int division = (int)(length / 10);
            // One point object is refilled by every QueryPoint call. Each result is converted to
            // screen coordinates at once, so it is read before the next call overwrites it.
            IPoint OutputPt = new PointClass();
            /////3/2的虚线部分
            p1 = MapCalculate.QueryPointByGap(curve, 2.0 / 5, displayTrans);
            p2 = MapCalculate.QueryPointByGap(curve, 7.0 / 15, displayTrans);
            float tempX = (p1.X + p2.X) / 2;
            float tempY = (p1.Y + p2.Y) / 2;
            double[] v = ScreenCalculate.GetVertex(p1.X, p1.Y, p2.X, p2.Y, tempX, tempY, extenlength, true);
            double[] v1 = ScreenCalculate.GetVertex(p1.X, p1.Y, p2.X, p2.Y, tempX, tempY, extenlength, false);
            p3 = new PointF((float)v[0], (float)v[1]);
            p4 = new PointF((float)v1[0], (float)v1[1]);
            virtualGP.StartFigure();
            virtualGP.AddLines(new PointF[] { p1, p3, p2, p4 });
            virtualGP.CloseFigure();
            // The crossbar runs through p3 in the curve's direction at that spot, extenlength each
            // way, so it is 2*extenlength long (12 in the example). p2 and p4 are reused for its
            // ends.
            double angle = MapCalculate.GetAngle2(displayTrans, p1, p2);
            px = p3.X + extenlength * Math.Cos(angle * Math.PI / 180);
            py = p3.Y - extenlength * Math.Sin(angle * Math.PI / 180);
            p2 = new PointF((float)px, (float)py);
            px = p3.X - extenlength * Math.Cos(angle * Math.PI / 180);
            py = p3.Y + extenlength * Math.Sin(angle * Math.PI / 180);
            p4 = new PointF((float)px, (float)py);
            virtualGP.StartFigure();
            virtualGP.AddLine(p2, p4);
            virtualGP.CloseFigure();
            // The second mark is built the same way between 8/15 and 3/5, with p5 and p6 as its
            // side points. p3 keeps the 8/15 point so the middle solid run can be joined to it.
            p3= MapCalculate.QueryPointByGap(curve, 8.0 / 15, displayTrans);
            p4 = MapCalculate.QueryPointByGap(curve, 3.0 / 5, displayTrans);
            tempX = (p3.X + p4.X) / 2;
            tempY = (p3.Y + p4.Y) / 2;
            v = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, tempX, tempY, extenlength, true);
            v1 = ScreenCalculate.GetVertex(p3.X, p3.Y, p4.X, p4.Y, tempX, tempY, extenlength, false);
            p5 = new PointF((float)v[0], (float)v[1]);
            p6 = new PointF((float)v1[0], (float)v1[1]);
            virtualGP.StartFigure();
            virtualGP.AddLines(new PointF[] { p5, p3, p6, p4 });
            virtualGP.CloseFigure();
            angle = MapCalculate.GetAngle2(displayTrans, p3, p4);
            px = p5.X + extenlength * Math.Cos(angle * Math.PI / 180);
            py = p5.Y - extenlength * Math.Sin(angle * Math.PI / 180);
            p2 = new PointF((float)px, (float)py);
            px = p5.X - extenlength * Math.Cos(angle * Math.PI / 180);
            py = p5.Y + extenlength * Math.Sin(angle * Math.PI / 180);
            p4 = new PointF((float)px, (float)py);
            virtualGP.StartFigure();
            virtualGP.AddLine(p2, p4);
            virtualGP.CloseFigure();

            ////实线部分
            x1 = fx;
            y1 = fy;
            // The first solid run draws chords from the start up to 0.4. A closing chord then runs
            // from the last sample to p1, because the accumulated steps can stop just short of
            // 2/5.
            double i= (double)1 / division;
            for (; i <= 0.4; i += (double)1 / division)
            {
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, OutputPt);
                displayTrans.FromMapPoint(OutputPt, out x2, out y2);
                p = new PointF(x1, y1);
                p4 = new PointF(x2, y2);
                dashGP.StartFigure();
                dashGP.AddLine(p, p4);
                dashGP.CloseFigure();
                x1 = x2;
                y1 = y2;
            }
            p5 = new PointF(x1, y1);
            dashGP.StartFigure();
            dashGP.AddLine(p5, p1);
            dashGP.CloseFigure();


            // The middle run starts exactly at 7/15, where the first mark ends. It samples up to
            // just below 8/15 and is then closed onto p3.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, (double)7/15, true, OutputPt);
            displayTrans.FromMapPoint(OutputPt, out x2, out y2);
            x1 = x2;
            y1 = y2;
            p7 = new PointF(x1, y1);
            i = (double)7 / 15;
            for (; i< 8.0/15; i += (double)1 / division)
            {
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, OutputPt);
                displayTrans.FromMapPoint(OutputPt, out x2, out y2);
                p = new PointF(x1, y1);
                p8 = new PointF(x2, y2);
                dashGP.StartFigure();
                dashGP.AddLine(p, p8);
                dashGP.CloseFigure();
                x1 = x2;
                y1 = y2;
            }
            p5 = new PointF(x1, y1);
            dashGP.StartFigure();
            dashGP.AddLine(p5, p3);
            dashGP.CloseFigure();

            // The last run starts at 3/5, where the second mark ends, and samples up to just below
            // 1.
            curve.QueryPoint(esriSegmentExtension.esriNoExtension, (double)(3.0 / 5), true, OutputPt);
            displayTrans.FromMapPoint(OutputPt, out x2, out y2);
            x1 = x2;
            y1 = y2;
            p7 = new PointF(x1, y1);
            i = (double)(3.0 / 5);
            for (; i < 1; i += (double)1 / division)
            {
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, i, true, OutputPt);
                displayTrans.FromMapPoint(OutputPt, out x2, out y2);
                p = new PointF(x1, y1);
                p8 = new PointF(x2, y2);
                dashGP.StartFigure();
                dashGP.AddLine(p, p8);
                dashGP.CloseFigure();
                x1 = x2;
                y1 = y2;
            }

  
            // Parts go in this order: gp1 with arrowGP, the solid runs, the end arrow from
            // DrawArrow with a fixed 0.97 fraction, and then the marks.
            GraphPart gp1 = new GraphPart();
            gp1.GPath = arrowGP;
            gp1.GType = enumGraphType.Line ;
            partCollection.Add(gp1);
            GraphPart gp2 = new GraphPart();
            gp2.GPath = dashGP;
            gp2.GType = enumGraphType.Line;
            partCollection.Add(gp2);
            GraphPart gp3 = MapCalculate.DrawArrow(curve, displayTrans, arrowWidth, 0.97);
            partCollection.Add(gp3);

            //柱的十字架
            GraphPart gp4 = new GraphPart();
            // virtualGP holds both marks and both crossbars and is appended last.
            gp4.GPath = virtualGP;
            gp4.GType = enumGraphType.Line;
            partCollection.Add(gp4);
            return partCollection;
        }
 

    }
}
