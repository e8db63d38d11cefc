/*
 * Defines a naval ship track symbol. Calculate builds a preview line from the control points and
 * the mouse position, and GetGraphParts turns the finished curve into screen-space parts. The
 * parts are a bow outline near the start of the curve, a chain of short pieces along the rest of
 * it, and an arrow from MapCalculate.DrawArrow. All their sizes follow the curve's on-screen
 * length.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
     [Serializable]
    public class NavalShipsPropety : BaseProperty
    {
         public override int MaxPointCount
         {
             get { return 10; }
         }

         public override int MinPointCount
         {
             get { return 2; }
         }

         public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
         {
             IPointCollection pPointCol = this.ControlPoints;
             IPolyline pPolyline = null;
             IGeometry pGeometry = null;

             // With one control point the preview is a straight line from it to the mouse. From
             // two points on, the points and the mouse position go through MapCalculate.PCToLine,
             // and the result is smoothed.
             if (pPointCol.PointCount == 1)
             {
                 IPoint pMovePoint = new PointClass();
                 pMovePoint = pPointCol.get_Point(0);
                 pPolyline = new PolylineClass();
                 pPolyline.FromPoint = pMovePoint;
                 pPolyline.ToPoint = mouseMovePoint;
                 pGeometry = pPolyline;
             }
             else
             {
                 //绘制折线 

                 pPolyline = MapCalculate.PCToLine(pPointCol, mouseMovePoint);
                 pPolyline.Smooth(0.0);
                 pGeometry = pPolyline;
             }

             return pGeometry;
         }

         public override IGeometry CalculateCoord(IActiveView pActiveView, System.Drawing.Point mouseMovePoint)
         {
             return null;
         }

         public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
         {
             IDisplayTransformation dis = (IDisplayTransformation)trans;
             GraphPartCollections aItems = new GraphPartCollections();
             ICurve CurvePolyline = geometry as ICurve;

             GraphicsPath IPath = new GraphicsPath();
             GraphicsPath Path1 = new GraphicsPath();
             GraphicsPath Path2 = new GraphicsPath();


             //写入第一个画笔坐标
             IPoint qpoint, s2;
             qpoint = CurvePolyline.FromPoint;
             s2 = CurvePolyline.ToPoint;
             int hx, hy;
             dis.FromMapPoint(qpoint, out hx, out hy);
             int ox, oy;
             dis.FromMapPoint(s2, out ox, out oy);
             int sx, sy;
             // e_sx is the curve length converted to points by the display and scaled by 4/3. It
             // drives the step count, the bow width and the arrow size, so a longer on-screen
             // curve gives a bigger symbol.
             double e_sx = dis.ToPoints(CurvePolyline.Length) * 4 / 3;
             double rx, ry;
             PointF gPoint1, gPoint2, gPoint3, gPoint4, gPoint5;
             // The bow offset scales with length and ratio but is never below 4; for example, e_sx
             // 140 with ratio 1 gives 2, which is raised to 4.
             double c_sx = e_sx * ratio / 70;
             if (c_sx < 4)
                  c_sx = 4;
             double k_sx = e_sx * ratio / 80;
             if (k_sx < 2)
                  k_sx = 2;

             // Pg is the sample count, about one sample per 10 units of e_sx, so e_sx 500 gives
             // steps of 0.02. Below 10, Pg is 0, the step becomes infinite, and the loop body runs
             // once.
             int Pg = (int)(e_sx / 10);
             IPoint qxPoint = new PointClass();

             //定位地图点 
             CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0.07692307692307693, true, qxPoint);
             dis.FromMapPoint(qxPoint, out sx, out sy); 
            
             rx = sx;
             ry = sy;
             gPoint1 = new PointF((float)rx, (float)ry);

             // Each step adds its own two-point figure from the previous sample to the current
             // one. rx and ry carry the previous sample into the next iteration.
             for (double e = 0.07692307692307693; e <= 1.0; e += 1.0 / Pg)
             {
                 IPoint pPoint = new PointClass();
                 CurvePolyline.QueryPoint(esriSegmentExtension.esriNoExtension, e, true, pPoint);
                 dis.FromMapPoint(pPoint, out sx, out sy);  
                 gPoint2 = new PointF((float)rx, (float)ry);
                 gPoint3 = new PointF((float)sx, (float)sy);

                 IPath.StartFigure();
                 IPath.AddLine(gPoint2, gPoint3);
                 IPath.CloseFigure();
                 rx = sx;
                 ry = sy;
             }

             IPoint qPoint = dis.ToMapPoint((int)gPoint1.X, (int)gPoint1.Y);
             // ws is the screen distance from the start to the bow end point. The angle between
             // the same two points is taken in map coordinates.
             double ws = Math.Sqrt((gPoint1.X - hx) * (gPoint1.X - hx) + (gPoint1.Y - hy) * (gPoint1.Y - hy));
             double GetAngle = MapCalculate.GetAngle(qpoint, qPoint);

             double[] Point = ScreenCalculate.GetVertex(hx, hy, gPoint1.X, gPoint1.Y, hx, hy, c_sx, true);
             double[] NPoint = ScreenCalculate.GetVertex(hx, hy, gPoint1.X, gPoint1.Y, hx, hy, c_sx, false);
             gPoint2 = new PointF((float)Point[0], (float)Point[1]);
             gPoint3 = new PointF((float)NPoint[0], (float)NPoint[1]);

             // Screen y grows downward, so the sine term is subtracted. For example, ws 50 at
             // angle 0 puts this point 40 px right of the start.
             rx = hx + (ws * 0.8) * Math.Cos(GetAngle * Math.PI / 180.0);
             ry = hy - (ws * 0.8) * Math.Sin(GetAngle * Math.PI / 180.0);
             Point = ScreenCalculate.GetVertex(hx, hy, gPoint1.X, gPoint1.Y, rx, ry, c_sx, true);
             NPoint = ScreenCalculate.GetVertex(hx, hy, gPoint1.X, gPoint1.Y, rx, ry, c_sx, false);
             gPoint4 = new PointF((float)Point[0], (float)Point[1]);
             gPoint5 = new PointF((float)NPoint[0], (float)NPoint[1]);



             //定义船头资料（首个节点）
             Path1.StartFigure();
             // The outline runs from one flag's 80% point back to its start point, across to the
             // other flag's start point, and out to that flag's 80% point.
             Path1.AddLines(new PointF[] { gPoint4, gPoint2, gPoint3, gPoint5, });


             // The second figure is a V at 70% of ws, with 1.5 times the offset, meeting at the
             // bow end point gPoint1.
             rx = hx + (ws * 0.7) * Math.Cos(GetAngle * Math.PI / 180.0);
             ry = hy - (ws * 0.7) * Math.Sin(GetAngle * Math.PI / 180.0);
          
             Point = ScreenCalculate.GetVertex(hx, hy, gPoint1.X, gPoint1.Y, rx, ry,c_sx*1.5, true);
             NPoint = ScreenCalculate.GetVertex(hx, hy, gPoint1.X, gPoint1.Y, rx, ry, c_sx * 1.5, false);
             gPoint2 = new PointF((float)Point[0], (float)Point[1]);
             gPoint3 = new PointF((float)NPoint[0], (float)NPoint[1]);



             //定船头常规资料
             Path1.StartFigure();
             Path1.AddLines(new PointF[] { gPoint2, gPoint1, gPoint3, });

             GraphPart g1 = new GraphPart();
             g1.GPath = Path1;
             g1.GType = enumGraphType.Line;
             aItems.Add(g1);

             GraphPart g2 = new GraphPart();
             g2.GPath = IPath;
             aItems.Add(g2);



             double a_sx = e_sx * ratio / 100;
             double e_ssx = 0.0;
             // Under 400, the arrow gets size 4 and fraction 1 - 12/e_sx (300 gives 0.96). Over
             // 1000, it gets size 13 and 1 - 40/e_sx (2000 gives 0.98). In between, the fraction
             // is 0.97 and the size stays e_sx*ratio/100.
             if (e_sx < 400)
             {
                 e_ssx= 1 - (12/ e_sx);
                 a_sx = 4;
             }
             else
             if (e_sx > 1000)
             {
                 e_ssx = 1 - (40 / e_sx);
                 a_sx = 13;
             }
             else
             {
                 e_ssx = 0.97;
             }
      
             GraphPart gp = MapCalculate.DrawArrow(CurvePolyline, dis, a_sx, e_ssx);
             aItems.Add(gp);


             return aItems;
         }
    }
}
