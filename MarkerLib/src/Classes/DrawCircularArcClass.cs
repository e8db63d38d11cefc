/*
 * Builds the preview geometry for a three-point circular arc drawn with the mouse. With one stored
 * point it returns a straight polyline from that point to the cursor. With two stored points the
 * cursor is the arc's middle point. With three, the stored points alone define the arc. The arc is
 * then wrapped in a polyline or in a closed polygon, depending on the requested geometry type.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.Classes
{
    public class DrawCircularArcClass
    {
        public DrawCircularArcClass()
        {

        }

        /// <summary>
        /// Point 0 is read before the count is tested, so the collection must hold at least one
        /// point.
        /// </summary>
        public IGeometry DrawCircularArc(IActiveView pActiveView, IPointCollection pPointCollection,
            IPoint mousePoint, esriGeometryType geoType)
        {
            IPolyline pLine = null; IPolygon pPolygon = null; IGeometry returnGeometry = null;
            IPoint pPointTmp = new PointClass();
            pPointTmp = pPointCollection.get_Point(0);
            IConstructCircularArc pConstructCircularArc = new CircularArcClass();
            if (pPointCollection.PointCount == 1)
            {
                pLine = new PolylineClass();
                pLine.FromPoint = pPointTmp;
                pLine.ToPoint = mousePoint;
                returnGeometry = pLine;
                return returnGeometry;
            }
            if (pPointCollection.PointCount == 2)
            {
                IPoint pPointTmp1 = new PointClass();
                pPointTmp1 = pPointCollection.get_Point(1);
                // The cursor goes in as the middle point and the second stored point as the end,
                // so moving the mouse bends the arc between two fixed ends.
                pConstructCircularArc.ConstructThreePoints(pPointTmp, mousePoint, pPointTmp1, false);
            }
            if (pPointCollection.PointCount == 3)
            {
                IPoint pPointTmp1 = new PointClass();
                pPointTmp1 = pPointCollection.get_Point(1);
                IPoint pPointTmp2 = new PointClass();
                pPointTmp2 = pPointCollection.get_Point(2);
                // The third stored point takes the cursor's place as the middle point, so the arc
                // no longer follows the mouse.
                pConstructCircularArc.ConstructThreePoints(pPointTmp, pPointTmp2, pPointTmp1, false);
            }
            ICircularArc pCircularArc = pConstructCircularArc as ICircularArc;
            // Any geometry type other than polyline or polygon leaves returnGeometry null.
            if (geoType == esriGeometryType.esriGeometryPolyline)
            {
                ISegmentCollection pSegmentColl = new PolylineClass();
                object missing = Type.Missing;
                pSegmentColl.AddSegment((ISegment)pCircularArc, ref missing, ref missing);
                pLine = pSegmentColl as IPolyline;
                returnGeometry = pLine;
            }
            else if (geoType == esriGeometryType.esriGeometryPolygon)
            {
                ISegmentCollection pSegmentColl = new PolygonClass();
                object missing = Type.Missing;
                pSegmentColl.AddSegment((ISegment)pCircularArc, ref missing, ref missing);
                pPolygon = pSegmentColl as IPolygon;
                // Close joins the arc's end back to its start, so the polygon is bounded by the
                // arc and its chord.
                pPolygon.Close();
                returnGeometry = pPolygon;
            }
            return returnGeometry;
        }
    }

}
