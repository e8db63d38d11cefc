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
        internal override NtsGeometry ToNts()
        {
            var lines = PartList.Where(p => p.Points.Count >= 2).Select(p => NtsConvert.Factory.CreateLineString(NtsConvert.Coordinates(p.Points, false))).ToArray();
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
