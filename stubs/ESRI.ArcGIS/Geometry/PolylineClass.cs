// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.PolylineClass): a line of one or more paths.
using System.Linq;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class PolylineClass : PolycurveGeometry, IPolyline, Polyline
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolyline; } }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry1Dimension; } }
        internal override PartGeometry NewPart() { return new PathClass(); }
        internal override GeometryBase NewEmpty() { return new PolylineClass(); }
        internal override GeometryBase Copy() { var g = CopyCommon(new PolylineClass()); g.Assign(this); return g; }
        // A vertex that is an empty point (no X or Y, as a point of no height gives when its Z is put in Y) is no vertex
        // of the shape; a polyline left without two vertices in any path is empty (distance 0, as NetTopologySuite gives it).
        internal override NtsGeometry ToNts()
        {
            var lines = PartList.Select(p => p.Points.Where(x => !x.IsEmpty).ToList()).Where(p => p.Count >= 2).Select(p => NtsConvert.Factory.CreateLineString(NtsConvert.Coordinates(p, false))).ToArray();
            return lines.Length == 1 ? (NtsGeometry)lines[0] : NtsConvert.Factory.CreateMultiLineString(lines);
        }
        // Simplifying a polyline drops its parts of fewer than two distinct vertices.
        public override void Simplify()
        {
            PartList.RemoveAll(p => p.Points.Select(x => new { x.X, x.Y }).Distinct().Count() < 2);
            base.Simplify();
        }
        public void SimplifyNetwork() { Simplify(); }
    }
}
