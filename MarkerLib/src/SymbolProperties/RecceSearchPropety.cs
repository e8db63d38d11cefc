/*
 * Draws a line symbol broken at its middle by a circle, with two strokes tied to the circle and a
 * mark at each end. Calculate gives the same preview polyline as the sibling symbols.
 * GetGraphParts samples the screen curve up to about ratio 0.48 and from 0.52 to the end, leaving
 * the stretch between undrawn. It fills that gap with a circle whose diameter is the gap's chord.
 * At each end of the curve it adds a short offset stroke and an arc from
 * MapCalculate.GetArcGraphicsPath. The circle and strokes go into one path, and the curve pieces
 * and end marks into another.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
   [Serializable]
   public class RecceSearchPropety : BaseProperty
    {
       public override int MaxPointCount
       {
           get { return 10; }
       }

       public override int MinPointCount
       {
           get { return 2; }
       }

       /// <summary>
       /// One control point gives a straight polyline to the mouse. More points give the PCToLine
       /// polyline over all points plus the mouse point, smoothed by Smooth(0).
       /// </summary>
       public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
       {
           IPointCollection pointCol;
           IPolyline x=null;
           IGeometry geo=null;
           pointCol = ControlPoints;
           if (pointCol.PointCount == 1)
           {
               IPoint fromPoint = new PointClass();
               fromPoint = pointCol.get_Point((0));

               x = new PolylineClass();
               x.FromPoint = fromPoint;
               x.ToPoint = mouseMovePoint;
               geo = x;
           }
           else
           {
               x = MapCalculate.PCToLine(pointCol, mouseMovePoint);

               //spline
               x.Smooth(0);
               geo = x;
           }

           return geo;
       }

       public override IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
       {

           return null;
       }

       public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
       {
           IDisplayTransformation pDisplayTransformation = (IDisplayTransformation)trans;
           GraphPartCollections graphParts = new GraphPartCollections();

           // A geometry that is not an ICurve leaves m_curve null, and the next line throws.
           ICurve m_curve = geometry as ICurve;
           GraphicsPath path = new GraphicsPath();
           GraphicsPath lines = new GraphicsPath();
           GraphicsPath smallEllipse = new GraphicsPath();
           IPoint pFromPt = m_curve.FromPoint;
           IPoint pToPt = m_curve.ToPoint;

           int fromX, fromY;
           pDisplayTransformation.FromMapPoint(pFromPt, out fromX, out fromY);

           int toX, toY;
           pDisplayTransformation.FromMapPoint(pToPt, out toX, out toY);
           int tmpX, tmpY;

           // Pixel length: points from ToPoints scaled by 4/3, from 72 points per inch to 96
           // pixels per inch.
           double nLength = pDisplayTransformation.ToPoints (m_curve.Length)*4/3;
           double arcR,arcLen;
           PointF prePoint, tmpPoint,pt1,pt2,pt3,pt4,pt5;
           double r=nLength* ratio/30;
           if (r < 4)
               r = 4;

           // One step per 10 pixels; nLength 500 gives 50 steps of 0.02.
           int sepSum=(int)(nLength/10);

           double x = fromX;
           double y = fromY;

           double param = 1.0/(double)sepSum;
           // First half: chords run from the start to samples up to ratio 0.48, and the last
           // sample reached becomes pt1. If sepSum is 0 the step is infinite, nothing is drawn
           // here, and pt1 is the start point.
           while (param<=0.48)
           {
               IPoint pt = new PointClass();
               m_curve.QueryPoint(esriSegmentExtension.esriNoExtension , param, true, pt);

               pDisplayTransformation.FromMapPoint(pt, out tmpX, out tmpY);
               prePoint = new PointF((float)x, (float)y);
               tmpPoint = new PointF((float)tmpX, (float)tmpY);
               lines.StartFigure();
               lines.AddLine(prePoint, tmpPoint);
               lines.CloseFigure();
               x = tmpX;
               y = tmpY;
               param += 1.0 / (double)sepSum;
           }

           pt1 = new PointF((float)x, (float)y);

           IPoint pBreakPt = new PointClass();
           // pt2 is the curve point at ratio 0.52. The curve stays undrawn between pt1 and pt2,
           // which on a 500-pixel curve is about 4%, roughly 20 pixels.
           m_curve.QueryPoint(esriSegmentExtension.esriNoExtension , 0.52, true, pBreakPt);
           pDisplayTransformation.FromMapPoint(pBreakPt, out tmpX, out tmpY);
           x = tmpX;
           y = tmpY;
           pt2 = new PointF((float)x, (float)y);

           param=0.52;
           // Second half: the first chord has zero length at pt2, and sampling stops before ratio
           // 1. The segment after the loop therefore joins the last sample to the end point.
           while (param < 1)
           {
               IPoint pt = new PointClass();
               m_curve.QueryPoint(esriSegmentExtension.esriNoExtension , param, true, pt);
               pDisplayTransformation.FromMapPoint(pt, out tmpX, out tmpY);
               prePoint = new PointF((float)x, (float)y);
               tmpPoint = new PointF((float)tmpX, (float)tmpY);
               lines.StartFigure();
               lines.AddLine(prePoint, tmpPoint);
               lines.CloseFigure();
               x = tmpX;
               y = tmpY;
               param += 1.0 / (double)sepSum;
           }
           prePoint = new PointF((float)toX, (float)toY);
           tmpPoint = new PointF((float)tmpX, (float)tmpY);
           lines.StartFigure();
           lines.AddLine(prePoint, tmpPoint);
           lines.CloseFigure();


           // The circle spans the gap: its diameter D is the pt1–pt2 distance and its centre is
           // their midpoint.
           double arcR2=Math.Sqrt((pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y));
           x = (pt1.X+pt2.X)/2;
           y = (pt1.Y+pt2.Y)/2;
           prePoint = new PointF((float)x, (float)y);
           path.StartFigure();
           path.AddEllipse((float)(x - arcR2/2),(float) (y - arcR2/2), (float)arcR2,(float) arcR2);
           path.CloseFigure();

           // This stroke is anchored halfway between pt1 and the centre. Its offset r = (D/2)·√3/2
           // is the half-length of the chord through a point D/4 from the centre. The stroke runs
           // to pt1 offset by 1.8·r on the same side of the pt1–pt2 line. With D = 20, r ≈ 8.66
           // and 1.8·r ≈ 15.6.
           x = (pt1.X+prePoint.X)/2;
           y = (pt1.Y+prePoint.Y)/2;
           r = arcR2/2*Math.Sqrt (3)/2;
           double[] tmpVerts = ScreenCalculate.GetVertex((double)pt1.X, (double)pt1.Y, (double)pt2.X, (double)pt2.Y, x, y, r, true);
           tmpPoint = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           tmpVerts = ScreenCalculate.GetVertex((double)pt1.X, (double)pt1.Y, (double)pt2.X, (double)pt2.Y, pt1.X, pt1.Y, r*1.8, true);
           pt3 = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           path.StartFigure();
           // The figure is left open; the next StartFigure begins the mirror stroke.
           path.AddLine(tmpPoint, pt3);

           // Mirror stroke on the pt2 side, using the same r.
           x = (pt2.X + prePoint.X) / 2;
           y = (pt2.Y + prePoint.Y) / 2;
           r = arcR2 / 2 * Math.Sqrt(3) / 2;
            tmpVerts = ScreenCalculate.GetVertex((double)pt1.X, (double)pt1.Y, (double)pt2.X, (double)pt2.Y, x, y, r, true);
           tmpPoint = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
            tmpVerts=ScreenCalculate .GetVertex ((double)pt1.X,(double)pt1.Y,(double)pt2.X,(double)pt2.Y,(double)pt2.X,(double)pt2.Y,r*1.8,true);
           pt4 = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           path.StartFigure();
           path.AddLine(tmpPoint, pt4);

           //在左边
           m_curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.02, true, pBreakPt);
           pDisplayTransformation.FromMapPoint(pBreakPt, out tmpX, out tmpY);
           tmpVerts = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)tmpX, (double)tmpY, (double)fromX, (double)fromY, r, true);
           pt3 = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           tmpVerts = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)tmpX, (double)tmpY, (double)tmpX, (double)tmpY, r, true);
           pt4 = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           lines.StartFigure();
           lines.AddLine(pt3, pt4);
           lines.CloseFigure();

           pt5 = new PointF((float)(fromX), (float)(fromY));
           lines.AddPath(MapCalculate.GetArcGraphicsPath(pDisplayTransformation, pt5, pt3), false);

           //在右边
           m_curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.98, true, pBreakPt);
           pDisplayTransformation.FromMapPoint(pBreakPt, out tmpX, out tmpY);
           tmpVerts = ScreenCalculate.GetVertex((double)toX, (double)toY, (double)tmpX, (double)tmpY, (double)toX, (double)toY, r, true);
           pt3 = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           tmpVerts = ScreenCalculate.GetVertex((double)toX, (double)toY, (double)tmpX, (double)tmpY, (double)tmpX, (double)tmpY, r, true);
           pt4 = new PointF((float)tmpVerts[0], (float)tmpVerts[1]);
           lines.StartFigure();
           lines.AddLine(pt3, pt4);
           lines.CloseFigure();

           pt5 = new PointF((float)(toX), (float)(toY));
           lines.AddPath(MapCalculate.GetArcGraphicsPath(pDisplayTransformation, pt5, pt3), false);

            // The circle and strokes go first, then the curve pieces and end marks, and both are
            // typed as lines.
            GraphPart graphPart1 = new GraphPart();
            graphPart1.GPath = path;
            graphPart1.GType = enumGraphType.Line;
            graphParts.Add(graphPart1);

           GraphPart graphPart2 = new GraphPart();
           graphPart2.GPath = lines;
           graphPart2.GType = enumGraphType.Line;
           graphParts.Add(graphPart2);


           return graphParts;
       }

    }
}
