/*
 * Produces a line symbol made of offset legs crossed by short ticks. Calculate builds the same
 * preview polyline as the sibling line symbols: straight for one control point, otherwise built
 * through the control points and mouse point and then smoothed. GetGraphParts samples the curve in
 * screen space and offsets each sample with a GetVertex side flag that flips every step. It joins
 * consecutive offset points into legs and lays three ticks across each leg. The sample count
 * follows the pixel length and ratio, and ticks and legs come back as two line parts.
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
   public class LineAbatis3Propety : BaseProperty 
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
           IPolyline x = null;
           IGeometry geo = null;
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

           // Pixel length of the curve: points from ToPoints scaled by 4/3, from 72 points per
           // inch to 96 pixels per inch.
           Double nLength=pDisplayTransformation .ToPoints (m_curve.Length)*4/3;
           double arcR = nLength * ratio / 80;
           double x,y;
           PointF  p1, p2,p3,p4;
           // Steps of about 20·ratio pixels; nLength 400 at ratio 1 gives 20 steps of 0.05. When
           // nLength is below 20·ratio, sepSum is 0, the step is infinite and the loop body never
           // runs.
           int sepSum = (int)(nLength / (20*ratio));
           //画线
           x = fromX;
           y = fromY;
           IPoint  pResult = new PointClass();
           bool isTurn = false;
           double[] vList = new double[2];
           double[] vList2 = new double[2];
           m_curve.QueryPoint(esriSegmentExtension.esriNoExtension , (1.0 / (double)sepSum), true, pResult);
           pDisplayTransformation.FromMapPoint(pResult, out tmpX, out tmpY);
           vList =ScreenCalculate .GetVertex((double)fromX,(double )fromY,(double)tmpX,(double)tmpY,(double)fromX,(double)fromY,arcR,false );
           p1 = new PointF((float)vList[0], (float)vList[1]);

           double ang;

            double param = 1.0 / (double)sepSum;
            // Each pass takes the previous sample as p2. GetVertex at p2, on the line toward the
            // current sample, with distance 10·ratio and the current isTurn flag, gives p3.
            // Successive p3 points therefore use opposite side flags.
            for (; param <= 1; param += 1.0 / (double)sepSum)
           {
               m_curve.QueryPoint(esriSegmentExtension.esriNoExtension, param, true, pResult);

               pDisplayTransformation.FromMapPoint(pResult, out tmpX, out tmpY);
               p2 = new PointF((float)x, (float)y);
               vList = ScreenCalculate.GetVertex((double)p2.X, (double)p2.Y, (double)tmpX, (double)tmpY, (double)p2.X, (double)p2.Y, 10 * ratio, isTurn);
               p3 =new PointF( (float)vList[0] ,(float) vList[1]);
               // Drawing starts on the second pass, once p1 holds the previous pass's p3. The
               // exact comparison matches only on the first pass, because param was initialised
               // from the same expression and later sums differ from it.
               if (param != 1 / (double)sepSum)
               {
                   lines.StartFigure();
                   lines.AddLine(p1, p3);
                   lines.CloseFigure();
                   // ang, in degrees, and dis describe the leg between p3 and p1. Ticks are
                   // centred 0.4, 0.5 and 0.6 of dis from p3 along ang, with the sine subtracted
                   // because screen y grows downward. Each tick's two ends come from the true and
                   // false GetVertex calls at dis/5; a 20-pixel leg gives ticks at 8, 10 and 12
                   // pixels with offset 4.
                   ang =  MapCalculate .GetAngle2 (pDisplayTransformation, p3, p1) ;
                   double dis = Math.Sqrt ((p1.X -p3.X)*(p1.X -p3.X) + (p1.Y - p3.Y) * (p1.Y - p3.Y));
                   x = p3.X + (float)(dis * 0.4 * Math.Cos(ang*Math.PI/180));
                   y = p3.Y - (float)(dis * 0.4 * Math.Sin(ang*Math.PI/180));
                   vList  =ScreenCalculate .GetVertex ((double)p1.X,(double)p1.Y,(double)p3.X,(double)p3.Y,(double)x,(double)y,dis /5,true);
                   vList2 = ScreenCalculate.GetVertex((double)p1.X, (double)p1.Y, (double)p3.X, (double)p3.Y, (double)x, (double)y, dis / 5, false);
                   p2 = new PointF((float)vList[0], (float)vList[1]);
                   p4  =new PointF( (float)vList2 [0],(float) vList2 [1]);
                   path.StartFigure();
                 path.AddLine(p2, p4);
                 path.CloseFigure();
                   x = p3.X + (float)(dis * 0.5 * Math.Cos(ang * Math.PI / 180));
               y = p3.Y - (float)(dis * 0.5 * Math.Sin(ang * Math.PI / 180));
               vList = ScreenCalculate.GetVertex((double)p1.X, (double)p1.Y, (double)p3.X, (double)p3.Y, (double)x, (double)y, dis / 5, true);
               vList2 = ScreenCalculate.GetVertex((double)p1.X, (double)p1.Y, (double)p3.X, (double)p3.Y, (double)x, (double)y, dis / 5, false);
               p2 = new PointF((float)vList [0], (float)vList [1]);
               p4  =new PointF( (float)vList2 [0], (float)vList2[1]);
               path.StartFigure();
               path.AddLine(p2, p4);
               path.CloseFigure();
                   x = p3.X + (float)(dis * 0.6 * Math.Cos(ang * Math.PI / 180));
                   y = p3.Y - (float)(dis * 0.6 * Math.Sin(ang * Math.PI / 180));
                   vList = ScreenCalculate.GetVertex ((double)p1.X, (double)p1.Y, (double)p3.X, (double)p3.Y, (double)x, (double)y, dis / 5, true);
                   vList2= ScreenCalculate.GetVertex((double)p1.X, (double)p1.Y, (double)p3.X, (double)p3.Y, (double)x, (double)y, dis / 5, false);
                   p2 = new PointF((float)vList [0], (float)vList [1]);
                   p4 = new PointF((float)vList2 [0], (float)vList2 [1]);
                   path.StartFigure();
                   path.AddLine(p2, p4);
                   path.CloseFigure();
               }
               // Advance: the raw sample becomes the next base point, the side flag flips, and p3
               // becomes the start of the next leg.
               x = tmpX;
               y = tmpY;
               isTurn = !isTurn;
               p1 = p3;

           }
            // Ticks go first, then legs, and both are typed as lines.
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
