using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

namespace MarkerLib.Classes
{
    /// <summary>
    /// Builds an axis-parallel rectangle from its first stored corner and the mouse point (or the
    /// second stored corner when there is no mouse point).
    /// </summary>
    public class DrawRectangleClass
    {
        public DrawRectangleClass()
        { }

        /// <summary>
        /// Corners in the order first corner, (first X, second Y), second corner, (second X, first Y),
        /// as a polygon, or as a closed polyline for any other geometry type. Null with no second
        /// corner.
        /// </summary>
        public IGeometry DrawRectangle(IActiveView pActiveView, IPointCollection pPointCollection, IPoint movePoint, esriGeometryType geoType)
        {
            IPoint p0 = pPointCollection.get_Point(0);
            IPoint p1 = movePoint;
            if (p1 == null && pPointCollection.PointCount > 1)
                p1 = pPointCollection.get_Point(1);
            if (p1 == null)
                return null;
            IPointCollection pc = geoType == esriGeometryType.esriGeometryPolygon ? (IPointCollection)new PolygonClass() : new PolylineClass();
            object missing = Type.Missing;
            double[,] xy = { { p0.X, p0.Y }, { p0.X, p1.Y }, { p1.X, p1.Y }, { p1.X, p0.Y }, { p0.X, p0.Y } };
            for (int i = 0; i < 5; i++)
            {
                IPoint p = new PointClass();
                p.PutCoords(xy[i, 0], xy[i, 1]);
                pc.AddPoint(p, ref missing, ref missing);
            }
            return pc as IGeometry;
        }
    }
}
