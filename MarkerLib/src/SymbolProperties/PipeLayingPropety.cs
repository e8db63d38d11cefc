/*
 * Describes the pipe-laying line symbol, drawn with 2 to 10 control points. Calculate previews a
 * polyline through the placed points and the mouse point, and GetGraphParts decorates each segment
 * on screen with repeating dashes and small circles, ending in a plain line to the segment end.
 */
using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

using System.Drawing;
using System.Drawing.Drawing2D;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class PipeLayingPropety : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 10;}
        }

        public override int MinPointCount
        {
            get { return 2; }
        }
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPointCollection pPointCollection = ControlPoints;
            IPolyline pPolyline = null;
            IGeometry resultGeo = null;
            // One placed point gives a straight line to the mouse point; any other count goes
            // through MapCalculate.PCToLine, and unlike DrawPolyLineClass no smoothing is applied.
            if (pPointCollection.PointCount == 1)
            {
                IPoint p1 = new PointClass();
                p1 = pPointCollection.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = p1;
                pPolyline.ToPoint = mouseMovePoint;
                resultGeo = pPolyline;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPointCollection, mouseMovePoint);
                resultGeo = pPolyline;
            }
            return resultGeo;
        }
        public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
        { 
            return null;
        }
        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            // trans must be an IDisplayTransformation and geometry an ISegmentCollection, or the
            // casts throw.
            IDisplayTransformation screenTrans = (IDisplayTransformation)trans;
            GraphPartCollections gps = new GraphPartCollections();
            ISegmentCollection segColl = (ISegmentCollection)geometry;
            GraphicsPath gPath = new GraphicsPath();
            GraphicsPath gPath2 = new GraphicsPath();
            for (int i = 0; i < segColl.SegmentCount; i++)
            {
                ISegment seg = segColl.get_Segment(i);
                IPoint fPoint = seg.FromPoint;
                IPoint tPoint = seg.ToPoint;
                double angle = MapCalculate.GetAngle(fPoint, tPoint);
                // Only exactly 90 and 270 are exchanged; every other angle from GetAngle is used
                // unchanged.
                if (angle == 90.0)
                {
                    angle = 270.0;
                }
                else if (angle == 270.0)
                {
                    angle = 90.0;
                }
                double lineLength = screenTrans.ToPoints(seg.Length) * 4.0 / 3.0;
                int eachLength = 25;
                // Steps are 25·ratio long. Truncation leaves a short tail; a segment under one step
                // gives zero ticks and only the closing line.
                int count = (int)(lineLength / (eachLength * ratio));

                int sX, sY, eX, eY;
                screenTrans.FromMapPoint(fPoint, out sX, out sY);
                screenTrans.FromMapPoint(tPoint, out eX, out eY);

                double sppX = sX, sppY = sY;
                double eppX, eppY;
                double centerX, centerY;
                double lastx = 0, lasty = 0;
                PointF p1, p2;
                // With ratio 1, each step draws a dash 15 units along the angle from the current
                // position, advances the position 25 units, and centres a circle of diameter 8
                // midway between dash tip and new position, covering 16 to 24. A 110-unit segment
                // gives 4 steps, and the closing line covers the last 10.
                for (int j = 0; j < count; j++)
                {
                    centerX = sppX;
                    centerY = sppY;
                    lastx = sppX + 15 * ratio * Math.Cos(angle * Math.PI / 180);
                    // y is subtracted because screen y grows downward, so a positive sine moves up
                    // the screen.
                    lasty = sppY - 15 * ratio * Math.Sin(angle * Math.PI / 180);
                    p1 = new PointF((float)centerX, (float)centerY);
                    p2 = new PointF((float)lastx, (float)lasty);
                    gPath.StartFigure();
                    gPath.AddLine(p1, p2);
                    gPath.CloseFigure();

                    sppX = sppX + eachLength * ratio * Math.Cos(angle * Math.PI / 180);
                    sppY = sppY - eachLength * ratio * Math.Sin(angle * Math.PI / 180);
                    centerX = (sppX + lastx) / 2 - 4 * ratio;
                    centerY = (sppY + lasty) / 2 - 4 * ratio;
                    gPath2.StartFigure();
                    gPath2.AddEllipse((float)centerX, (float)centerY, 8 * ratio, 8 * ratio);
                    gPath2.CloseFigure();

                }
                // The closing line runs from the last advanced position to the segment's exact
                // screen end.
                p1 = new PointF((float)sppX, (float)sppY);
                PointF p3 = new PointF((float)eX, (float)eY);
                gPath.StartFigure();
                gPath.AddLine(p1, p3);
                gPath.CloseFigure();

                GraphPart gp2 = new GraphPart();
                gp2.GPath = gPath2;
                gp2.GType = enumGraphType.Line;
                gps.Add(gp2);
            }

            // Dashes and closing lines of every segment share gPath, which becomes the last part
            // in the collection, after the circle parts.
            GraphPart gp = new GraphPart();
            gp.GPath = gPath;
            gp.GType = enumGraphType.Line;
            gps.Add(gp);

            return gps;
        }

    }
}
