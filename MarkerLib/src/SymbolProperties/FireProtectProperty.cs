/*
 * Builds the drawn form of an arrowed line symbol. While points are being placed, Calculate
 * returns a preview polyline from the control points to the mouse position. GetGraphParts turns
 * that curve into screen-space GraphicsPaths: it samples the curve into short chords, adds a
 * four-corner outline and a triangle at the start, and asks MapCalculate.DrawArrow for an arrow
 * part. Every size comes from the curve's pixel length and the caller's ratio. Parts are returned
 * in the order start decoration, chords, arrow.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using MarkerLib.Classes;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace MarkerLib.SymbolProperties
{
   [Serializable]
   public class FireProtectProperty : BaseProperty
    {

       public override int MaxPointCount
       {
           get { return 30; }
       }

       public override int MinPointCount
       {
           get { return 2; }
       }

       /// <summary>
       /// With a single stored control point the preview is a straight two-point polyline to the
       /// mouse. With more points, MapCalculate.PCToLine builds the polyline from the stored points
       /// plus the mouse point, and Smooth(0) turns it into curves, so GetGraphParts usually
       /// receives a smoothed curve.
       /// </summary>
       public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
       {
           IPointCollection pointCol;
           IPolyline x = null;
           IGeometry geo = null;
           pointCol = ControlPoints;
           if (pointCol.PointCount == 1)
           { IPoint fromPoint = new PointClass();
           fromPoint = pointCol.get_Point((0));

           x = new PolylineClass();
           x.FromPoint = fromPoint;
           x.ToPoint = mouseMovePoint;
           geo = x;
           }
           else
           {
               x=MapCalculate.PCToLine (pointCol,mouseMovePoint)  ;
               x.Smooth(0);
               geo = x;
           }

           return geo;
       }

       public override IGeometry CalculateCoord(ESRI.ArcGIS.Carto.IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
       {

           return null;
       }

       /// <summary>
       /// trans must be an IDisplayTransformation, or the cast throws. A geometry that is not an
       /// ICurve leaves m_curve null, and the first property access then throws.
       /// </summary>
       public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
       {
           IDisplayTransformation pDisplayTransformation = (IDisplayTransformation)trans;
           GraphPartCollections graphParts = new GraphPartCollections();

           ICurve m_curve = geometry as ICurve;
           GraphicsPath path2 = new GraphicsPath();
           GraphicsPath lines = new GraphicsPath();
           GraphicsPath smallEllipse = new GraphicsPath();
           IPoint pFromPt = m_curve.FromPoint;
           IPoint pToPt = m_curve.ToPoint;

           int fromX, fromY;
           pDisplayTransformation.FromMapPoint(pFromPt, out fromX, out fromY);

           int toX, toY;
           pDisplayTransformation.FromMapPoint(pToPt, out toX, out toY);
           int tmpX, tmpY;

           System.Drawing.Point pt1, pt2 = new System.Drawing.Point(), pt3 = new System.Drawing.Point();
           System.Drawing.Point tmpPoint, tmpPoint2;

           // Screen length of the curve in pixels: ToPoints gives points, and 4/3 converts 72
           // points per inch to 96 pixels per inch, e.g. 300 points become 400 pixels.
           double nLength = pDisplayTransformation.ToPoints (m_curve.Length)*4/3;
           double arrL = nLength * ratio / 70;
           if (arrL < 4) arrL = 4;

           double arrLpp = nLength * ratio / 100;
           if (arrLpp < 2) arrL = 2;

           // Number of sampling steps, one per 10 pixels; nLength 400 gives 40 steps of 0.025.
           // Below 10 pixels it is 0, the step 1/0 is infinite, and the loop below runs only once.
           int sepSum=(int)(nLength/10);


           int x, y;
           IPoint pPoit = new PointClass();
           // Screen point 1/33 of the way along the curve; the start decoration is sized and
           // oriented from it.
           m_curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.030303030303030304, true, pPoit);
           pDisplayTransformation.FromMapPoint(pPoit, out x, out y);
           pt1 = new System.Drawing.Point( x, y);

           //画线
           float preX = fromX;
           float preY = fromY;

           double param = 0;
           // Each step adds an independent closed two-point figure from the previous sample to the
           // current one, so the curve is drawn as a chain of chords. The first chord has zero
           // length because both ends are the start point. Because the steps accumulate in
           // floating point, the last sample may stop just short of ratio 1.
           while (param <= 1)
           {
              IPoint pt = new PointClass();
              m_curve.QueryPoint(esriSegmentExtension.esriNoExtension , param , true, pt);

               pDisplayTransformation.FromMapPoint(pt, out tmpX, out tmpY);
               pt2 = new System.Drawing.Point((int)preX, (int)preY);
               pt3 = new System.Drawing.Point(tmpX, tmpY);
               lines.StartFigure();
               lines.AddLine(pt2, pt3);
               lines.CloseFigure();
               preX = tmpX;
               preY = tmpY;
               param += 1.0 / (double)sepSum;
           }


           // pt1 is mapped back to map space so that GetAngle can take the start direction from
           // two map points.
           IPoint topoint = pDisplayTransformation.ToMapPoint((int)pt1.X, (int)pt1.Y);
           System.Drawing.Point frompoint = new System.Drawing.Point(fromX, fromY);
           // Decoration size is the pixel distance from the start to pt1, clamped to 20..40: a
           // 15-pixel gap becomes 20, and a 60-pixel gap becomes 40.
           double dis = Math.Sqrt ((pt1.X -fromX)*(pt1.X -fromX) + (pt1.Y - fromY) * (pt1.Y - fromY));
           if (dis < 20)
           {
               dis = 20;
           }
           else if (dis > 40)
           {
               dis = 40;
           }
           
           // Only pt3 from this call is used afterwards, because pt2 is overwritten below. The
           // line from the start to pt3 is the base line for every GetVertex call that follows.
           ArrowCommonClass.CalLinePerpenPoints(frompoint, pt1, -dis, 0, ref pt2, ref pt3, true);

           //画转弯
           double ang=MapCalculate.GetAngle(pFromPt , topoint);
           // The true/false pairs taken at the start and at pt3, each at dis/2, give the corners
           // pt2, tmpPoint, tmpPoint2 and pt1. The figure is closed by repeating pt1, not by
           // CloseFigure.
           double[] vtmp = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)pt3.X, (double)pt3.Y, fromX, fromY, dis / 2, true);
           double[] vtmp2 = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)pt3.X, (double)pt3.Y, fromX, fromY, dis / 2, false);
           pt2 = new System.Drawing.Point((int)vtmp[0], (int)vtmp[1]);
           tmpPoint = new System.Drawing.Point((int)vtmp2[0], (int)vtmp2[1]);

           double[] vtmp3 = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)pt3.X, (double)pt3.Y, (double)pt3.X, (double)pt3.Y, dis / 2, true);
           double[] vtmp4 = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)pt3.X, (double)pt3.Y, (double)pt3.X, (double)pt3.Y, dis / 2, false);
           pt1 = new System.Drawing.Point((int)vtmp3[0], (int)vtmp3[1]);
           tmpPoint2 = new System.Drawing.Point((int)vtmp4[0], (int)vtmp4[1]);

           path2.StartFigure();
           path2.AddLines(new System.Drawing.Point[] {pt1 ,pt2  ,tmpPoint ,tmpPoint2 ,pt1 });


           
         // Points 0.7·dis and 0.3·dis from the start along ang, using −cos and +sin because screen
         // y grows downward; dis 20 gives 14 and 6 pixels. Both points are pushed dis·0.2 with the
         // true flag, and the base-line midpoint is pushed dis·0.2 with the false flag, giving a
         // closed triangle.
         x=(int) ((fromX -dis *0.7*Math.Cos( ang*Math.PI/180)));
         y =(int) ( (fromY + dis * 0.7 * Math.Sin(ang*Math.PI/180)));
         pt2 = new System.Drawing.Point(x, y);
           vtmp=ScreenCalculate .GetVertex ((double)fromX,(double)fromY,(double)pt3.X,(double)pt3.Y,(double)pt2.X,(double)pt2.Y,dis*0.2,true);
           tmpPoint2 = new System.Drawing.Point((int)vtmp[0], (int)vtmp[1]);

           x =(int)(fromX - dis * 0.3 * Math.Cos(ang*Math.PI/180));
           y =(int)( fromY + dis * 0.3 * Math.Sin(ang*Math.PI/180));
           tmpPoint = new System.Drawing.Point(x, y);
           vtmp2=ScreenCalculate .GetVertex ((double)fromX,(double)fromY,(double)pt3.X,(double)pt3.Y,(double)tmpPoint.X,(double)tmpPoint.Y,dis*0.2,true);
           tmpPoint = new System.Drawing.Point((int)vtmp2[0], (int)vtmp2[1]);

           pt1 = new System.Drawing.Point((pt3.X + fromX) / 2, (pt3.Y + fromY) / 2);
           vtmp3 = ScreenCalculate.GetVertex((double)fromX, (double)fromY, (double)pt3.X, (double)pt3.Y, (double)pt1.X, (double)pt1.Y, dis * 0.2, false);
           pt1 = new System.Drawing.Point((int)vtmp3[0], (int)vtmp3[1]);

           path2.StartFigure();
           path2.AddLines(new System.Drawing.Point[] {tmpPoint2,tmpPoint,pt1 });
           path2.CloseFigure();

            // The decoration part is typed as a line; the chord part's GType is left at its
            // default.
            GraphPart graphPart1 = new GraphPart();
            graphPart1.GPath = path2;
            graphPart1.GType = enumGraphType.Line;
            graphParts.Add(graphPart1);

            GraphPart graphPart2 = new GraphPart();
            graphPart2.GPath = lines;
            graphParts.Add(graphPart2);


               // Arrow width and infola depend on pixel length. Under 400 pixels, width is 4 and
               // infola is 1 − 12/nLength (300 gives 0.96). Over 1000 pixels, width is 13 and
               // infola is 1 − 40/nLength (2000 gives 0.98). In between, width is
               // nLength·ratio/100 (500 at ratio 1 gives 5) and infola is 0.97.
               double width = nLength * ratio/100;
               double infola = 0;
               if (nLength < 400)
               {
                   infola = 1 -(12/nLength );
                   width = 4;
               }
               else if (nLength >1000)
               {
                   infola = 1 -(40/nLength );
                   width = 13;
               }
               else
               {
                   infola = 0.97;
               }
               GraphPart arrowGra = MapCalculate.DrawArrow(m_curve, pDisplayTransformation, width, infola);
            graphParts.Add(arrowGra);



           return graphParts;
       }
    }
}
