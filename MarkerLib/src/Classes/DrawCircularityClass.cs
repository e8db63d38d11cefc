/*
 * Builds a circle polygon while the user draws. The first control point is the centre. The radius
 * reaches to the cursor while only the centre is placed, and to the second control point once that
 * is fixed. The circle is one circular arc segment added to a new polygon and returned as
 * IGeometry, and a private helper turns an envelope into a four-corner polygon.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.Classes
{
   public class DrawCircularityClass
    {
        public DrawCircularityClass()
        { }

        #region//画圆
        public IGeometry DrawCircularity(IActiveView pActiveView, IPointCollection pPointCollection, IPoint movePoint)
        {
            IPolygon pPolygon = null;
            IGeometry pGeometry = null;
            //圆心点
            IPoint centerPoint = new PointClass();
            centerPoint = (IPoint)pPointCollection.get_Point(0);
            IConstructCircularArc pConstructCircularArc = new CircularArcClass() as IConstructCircularArc;

            double radius;
            // With one point the circle follows the mouse, so centre (0,0) and movePoint (3,4)
            // give radius 5. With more than two points neither branch runs, and the arc is added
            // without ConstructCircle being called.
            if (pPointCollection.PointCount == 1)
            {
                radius = Math.Sqrt((movePoint.Y - centerPoint.Y) * (movePoint.Y - centerPoint.Y) + (movePoint.X - centerPoint.X) * (movePoint.X - centerPoint.X));
                // The false argument builds the circle clockwise.
                pConstructCircularArc.ConstructCircle(centerPoint, radius, false);
            }
            else if (pPointCollection.PointCount == 2)
            {
                IPoint tempPoint = new PointClass();
                tempPoint = (IPoint)pPointCollection.get_Point(1);
                radius = Math.Sqrt((tempPoint.Y - centerPoint.Y) * (tempPoint.Y - centerPoint.Y) + (tempPoint.X - centerPoint.X) * (tempPoint.X - centerPoint.X));
                pConstructCircularArc.ConstructCircle(centerPoint, radius, false);
            }

            ICircularArc pCircularArc = pConstructCircularArc as ICircularArc;
            ISegmentCollection pSegmentCollection = new PolygonClass() as ISegmentCollection;
            object missingType = System.Type.Missing;
            // The single closed arc forms the polygon's whole ring. Type.Missing leaves the before
            // and after index arguments unset, so the segment is appended.
            pSegmentCollection.AddSegment(pCircularArc as ISegment, ref missingType, ref missingType);
            pPolygon = pSegmentCollection as IPolygon;
            pGeometry = pPolygon as IGeometry;
            return pGeometry;
        }
        #endregion

        #region//私有方法
        //矩形转多边形
        private IPolygon EnvToPng(IEnvelope pEnv)
        {
            // Corners are added lower-left, upper-left, upper-right, lower-right, which is
            // clockwise order.
            IPointCollection pPointColl = new PolygonClass() as IPointCollection;
            object missingType = System.Type.Missing;
            //正方向
            pPointColl.AddPoint(pEnv.LowerLeft, ref missingType, ref missingType);
            pPointColl.AddPoint(pEnv.UpperLeft, ref missingType, ref missingType);
            pPointColl.AddPoint(pEnv.UpperRight, ref missingType, ref missingType);
            pPointColl.AddPoint(pEnv.LowerRight, ref missingType, ref missingType);
            IPolygon pPolygon = pPointColl as IPolygon;
            return pPolygon;
        }
        #endregion
    }
}
