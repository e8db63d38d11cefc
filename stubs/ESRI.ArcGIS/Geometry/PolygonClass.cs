// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.PolygonClass): an area of one or more rings (exteriors clockwise).
using System.Linq;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class PolygonClass : PolycurveGeometry, IPolygon4, IArea
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPolygon; } }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry2Dimension; } }
        internal override PartGeometry NewPart() { return new RingClass(); }
        internal override GeometryBase NewEmpty() { return new PolylineClass(); }
        internal override GeometryBase Copy() { var g = CopyCommon(new PolygonClass()); g.Assign(this); return g; }
        internal override NtsGeometry ToNts() { return NtsConvert.PolygonFromRings(PartPoints); }

        public int ExteriorRingCount { get { return PartList.Count(r => ((RingClass)r).IsExterior); } }
        public void Close() { foreach (RingClass r in PartList) r.Close(); }
        // Simplifying closes the rings, mends self-crossings and turns exteriors clockwise and holes the other way.
        public override void Simplify()
        {
            Close();
            var g = ToNts();
            if (!g.IsValid) g = g.Buffer(0);
            var sr = SpatialReference;
            Assign((GeometryBase)NtsConvert.FromNts(g, esriGeometryType.esriGeometryPolygon));
            SpatialReference = sr;
            base.Simplify();
        }
        /// <summary>
        /// This does the same as Simplify here, so ring start points may move; ArcObjects keeps
        /// each part's from and to points in this variant.
        /// </summary>
        public void SimplifyPreserveFromTo() { Simplify(); }
        // Overlapping rings are resolved as Simplify does (NTS makes the polygon valid).
        public void SimplifyEx(bool splitOverlappingRings, bool removeOverlappingRings, bool mergeOverlappingRings) { Simplify(); }

        public IGeometryBag ExteriorRingBag
        {
            get { var bag = new GeometryBagClass(); bag.Items.AddRange(PartList.Where(r => ((RingClass)r).IsExterior)); return bag; }
        }
        public IGeometryBag get_InteriorRingBag(IRing exteriorRing)
        {
            var bag = new GeometryBagClass();
            var shell = NtsConvert.Factory.CreatePolygon(NtsConvert.Coordinates(((RingClass)exteriorRing).Points, true));
            bag.Items.AddRange(PartList.Where(r => !((RingClass)r).IsExterior && r.Points.Count > 0 && shell.Contains(NtsConvert.Factory.CreatePoint(NtsConvert.ToCoordinate(r.Points[0])))));
            return bag;
        }
        public IGeometryBag ConnectedComponentBag
        {
            get
            {
                var bag = new GeometryBagClass();
                foreach (var poly in NtsConvert.Atoms(ToNts())) bag.Items.Add((GeometryBase)NtsConvert.FromNts(poly, esriGeometryType.esriGeometryPolygon));
                return bag;
            }
        }

        public double Area { get { return SignedArea(); } }
        public IPoint Centroid { get { var p = new PointClass(); QueryCentroid(p); return p; } }
        public IPoint LabelPoint { get { var p = new PointClass(); QueryLabelPoint(p); return p; } }
        public void QueryCentroid(IPoint center) { var c = ToNts().Centroid; center.PutCoords(c.X, c.Y); center.SpatialReference = SpatialReference; }
        public void QueryLabelPoint(IPoint labelPoint) { var c = ToNts().InteriorPoint; labelPoint.PutCoords(c.X, c.Y); labelPoint.SpatialReference = SpatialReference; }
    }
}
