// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.RingClass): a closed part of a polygon.
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class RingClass : PartGeometry, IRing, IArea
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryRing; } }
        internal override esriGeometryType OwnKind { get { return esriGeometryType.esriGeometryPolygon; } }
        public void Close()
        {
            if (Points.Count > 0 && !Points[0].SameXY(Points[Points.Count - 1])) Points.Add(Points[0].CopyPoint());
        }
        // Exterior rings run clockwise.
        public bool IsExterior { get { return SignedArea() >= 0; } }
        internal override NtsGeometry ToNts()
        {
            return NtsConvert.PolygonFromRings(PartPoints);
        }
        internal override GeometryBase Copy() { var g = CopyCommon(new RingClass()); g.Assign(this); return g; }
        internal override GeometryBase NewEmpty() { return new PathClass(); }
        public double Area { get { return SignedArea(); } }
        public IPoint Centroid { get { var p = new PointClass(); QueryCentroid(p); return p; } }
        public IPoint LabelPoint { get { var p = new PointClass(); QueryLabelPoint(p); return p; } }
        public void QueryCentroid(IPoint center) { var c = ToNts().Centroid; center.PutCoords(c.X, c.Y); center.SpatialReference = SpatialReference; }
        public void QueryLabelPoint(IPoint labelPoint) { var c = ToNts().InteriorPoint; labelPoint.PutCoords(c.X, c.Y); labelPoint.SpatialReference = SpatialReference; }
    }
}
