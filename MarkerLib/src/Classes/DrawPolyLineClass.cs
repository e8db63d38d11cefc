/*
 * Builds the preview polyline from the placed points plus the current mouse point, and optionally
 * smooths it.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.Classes
{
    public class DrawPolyLineClass
    {
        public DrawPolyLineClass()
        {
        }

        public IGeometry DrawPolyLine(IActiveView pActiveView, IPointCollection pPointCollection, IPoint movePoint, bool IsSmooth)
        {
            IPolyline pPolyline = null;
            IGeometry resultGeo = null;
            // With one placed point the result is the straight line from it to the mouse point;
            // any other count goes through MapCalculate.PCToLine.
            if (pPointCollection.PointCount == 1)
            {
                IPoint p1 = new PointClass();
                p1 = pPointCollection.get_Point(0);
                pPolyline = new PolylineClass();
                pPolyline.FromPoint = p1;
                pPolyline.ToPoint = movePoint;
                resultGeo = pPolyline;
            }
            else
            {
                pPolyline = MapCalculate.PCToLine(pPointCollection, movePoint);
                if (IsSmooth)
                {
                    pPolyline.Smooth(0);
                }
                resultGeo = pPolyline;
            }
            return resultGeo;
        }
    }
}
