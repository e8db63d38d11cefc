/*
 * Builds a circular sector from up to three control points and turns it into a filled pie for
 * drawing. The first control point is the center, and the second sets the radius and the start of
 * the arc. The third point, or the mouse point while only two are placed, sets how far the arc
 * turns counterclockwise. Calculate returns a polygon whose first segment is that arc, and
 * GetGraphParts relies on this order when it reads segment 0 back as the arc to size and orient
 * the pie.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class SectorProperty:BaseProperty
    {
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

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IPolyline pLine = null;
            IPolygon pGeo = null;
            IGeometry pGeom = null;
            IPoint pC = new PointClass();
            pC = ControlPoints.get_Point(0);

            //来建立一段弧
            IConstructCircularArc pConstructTangent = new CircularArcClass() as IConstructCircularArc;
            double dbAngle = 0;
            double dbArc = 0;
            double dbRadius = 0;
            // While only the center is placed, the preview is a straight line from it to the
            // cursor.
            if (ControlPoints.PointCount == 1)
            {
                pLine = new PolylineClass();
                pLine.FromPoint = pC;
                pLine.ToPoint = mouseMovePoint;
                pGeom = pLine;
                return pGeom;
            }
            else if (ControlPoints.PointCount == 2)
            {
                IPoint pFrom = new PointClass();
                pFrom = ControlPoints.get_Point(1);
                // getRotationAngle returns radians, so angle times radius is the arc length that
                // ConstructArcDistance expects, counterclockwise from pFrom. With radius 10 and a
                // quarter turn, the arc length is about 15.71.
                dbAngle = getRotationAngle(pC, pFrom, mouseMovePoint);
                dbRadius = Math.Sqrt((pC.X - pFrom.X) * (pC.X - pFrom.X) + (pC.Y - pFrom.Y) * (pC.Y - pFrom.Y));
                dbArc = dbAngle * dbRadius;
                pConstructTangent.ConstructArcDistance(pC, pFrom, true, dbArc);
            }
            else if (ControlPoints.PointCount == 3)
            {
                IPoint pFrom = new PointClass();
                pFrom = ControlPoints.get_Point(1);
                IPoint pTo = new PointClass();
                pTo = ControlPoints.get_Point(2);
                dbAngle = getRotationAngle(pC, pFrom, pTo);

                // The radius comes from the second point only; the third point's distance from the
                // center affects only the angle.
                dbRadius = Math.Sqrt((pC.X - pFrom.X) * (pC.X - pFrom.X) + (pC.Y - pFrom.Y) * (pC.Y - pFrom.Y));
                dbArc = dbAngle * dbRadius;
                pConstructTangent.ConstructArcDistance(pC, pFrom, true, dbArc);
            }

            ICircularArc pArc = pConstructTangent as ICircularArc;

            // The polygon gets the arc first, then the arc end, the center and the arc start, so
            // the outline runs along the arc and back through the center, closing the sector.
            ISegmentCollection pSegA = new PolygonClass();
            object missing = Type.Missing;
            pSegA.AddSegment((ISegment)pArc as ISegment, ref missing, ref missing);
            IPointCollection pTriPts = new PolygonClass();
            pTriPts.AddPoint(pArc.ToPoint, ref missing, ref missing);
            pTriPts.AddPoint(pArc.CenterPoint, ref missing, ref missing);
            pTriPts.AddPoint(pArc.FromPoint, ref missing, ref missing);
            IPolygon pGonTri = pTriPts as IPolygon;
            pSegA.AddSegmentCollection((ISegmentCollection)pTriPts);

            pGeo = (IPolygon)pSegA;
            pGeom = pGeo;
            return pGeom;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, Single ratio)
        {
            IDisplayTransformation pDisTrans = (IDisplayTransformation)trans;
            GraphPartCollections gpColl = new GraphPartCollections();
            ISegmentCollection pSegCol = geometry as ISegmentCollection;
            ICircularArc pArc = pSegCol.get_Segment(0) as ICircularArc;

            // The arc radius in points is scaled by 4/3, the same size conversion the line symbols
            // use.
            Double pixelRadius = pDisTrans.ToPoints(pArc.Radius) * 4 / 3;

            PointF mf = (PointF)MapCalculate.TransforPoint(pArc.FromPoint, pDisTrans);
            PointF center = (PointF)MapCalculate.TransforPoint(pArc.CenterPoint, pDisTrans);
            PointF mt = (PointF)MapCalculate.TransforPoint(pArc.ToPoint, pDisTrans);

            IPointCollection pFanShapePts = geometry as IPointCollection;

            // Angles are subtracted from 360 because GDI+ measures pie angles clockwise on a
            // y-down screen. With GetAngle values of 0 at the start and 90 at the end, startAngle
            // is 360, endAngle is 270 and sweep is 90.
            double startAngle = 360 - MapCalculate.GetAngle(pArc.CenterPoint, pArc.FromPoint);
            double endAngle = 360 - MapCalculate.GetAngle(pArc.CenterPoint, pArc.ToPoint);
            double sweep = startAngle - endAngle;
            // When the arc crosses the zero direction the difference is negative. With GetAngle
            // values of 270 and 30, startAngle is 90, endAngle is 330, and sweep becomes -240 +
            // 360 = 120.
            if (endAngle > startAngle)
            {
                sweep = 360 + sweep;
            }

            // AddPie takes the top-left corner of the bounding square, so the center is moved up
            // and left by the radius.
            center.X -= (float)pixelRadius;
            center.Y -= (float)pixelRadius;

            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();

            gPath.StartFigure();
            // The pie starts at endAngle and sweeps clockwise on screen by sweep degrees, which
            // ends it at startAngle.
            gPath.AddPie(center.X, center.Y, (float)pixelRadius * 2, (float)pixelRadius * 2, (float)endAngle, (float)sweep);
            gPath.CloseFigure();

            GraphPart gPart = new GraphPart();
            gPart.GPath = gPath;
            gPart.GType = enumGraphType.Fill;
            gpColl.Add(gPart);


            return gpColl;
        }

        ///   <summary>  
        ///  已知三点,求逆时针旋转角度
        ///   </summary>  
        private double getRotationAngle(IPoint pCenter, IPoint pFrom, IPoint pTo)  
        {  
            double a = 0; //到圆心的长度.  
            double b = 0; //到圆心的长度.  
            double c = 0; //起点到终点的长度.  
            double angle = 0; //夹角  
            double cCalc = 0; //叉积计算.  

            // a and b are the distances of pFrom and pTo from the center, and c is the distance
            // between them. The law of cosines then gives the unsigned angle at the center.
            double distX = System.Math.Pow(pFrom.X - pCenter.X, 2);  
            double distY = System.Math.Pow(pFrom.Y - pCenter.Y, 2);  
            a = System.Math.Sqrt(distX + distY);  
            distX = System.Math.Pow(pTo.X - pCenter.X, 2);  
            distY = System.Math.Pow(pTo.Y - pCenter.Y, 2);  
            b = System.Math.Sqrt(distX + distY);  
            distX = System.Math.Pow(pFrom.X - pTo.X, 2);  
            distY = System.Math.Pow(pFrom.Y - pTo.Y, 2);  
            c = System.Math.Sqrt(distX + distY);  

            // cCalc is the cross product of (pFrom - center) and (pTo - center). A negative value
            // means pTo lies clockwise of pFrom, so the angle becomes 2π minus itself, giving a
            // result in [0, 2π). With center (0,0) and pFrom (10,0), pTo (0,10) gives cCalc 100
            // and π/2, while pTo (0,-10) gives -100 and 3π/2.
            cCalc = pTo.X * pCenter.Y + pCenter.X * pFrom.Y + pFrom.X * pTo.Y - (pFrom.X * pCenter.Y + pTo.X * pFrom.Y + pCenter.X * pTo.Y);  
            double F = (a * a + b * b - c * c) / (2 * a * b);  
            angle = System.Math.Acos(F);  
            if (cCalc < 0) {  
                angle = Math.PI * 2 - angle;  
            }  
            return angle;  
        }  
    }
}
