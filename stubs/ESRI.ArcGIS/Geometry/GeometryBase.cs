// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the stand-in's common base of its geometries; relations, overlays,
// buffers and distances are handed on to NetTopologySuite.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Operation.Distance;
using ESRI.ArcGIS.esriSystem;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class GeometryBase : IGeometry, ITopologicalOperator2, IRelationalOperator, IProximityOperator, ITransform2D, IZAware, IMAware, IClone, IHitTest, IZ
    {
        public abstract esriGeometryType GeometryType { get; }
        public abstract esriGeometryDimension Dimension { get; }
        public virtual ISpatialReference SpatialReference { get; set; }
        public virtual bool IsEmpty { get { return !Vertices.Any(); } }
        public abstract void SetEmpty();
        internal abstract IEnumerable<PointClass> Vertices { get; }
        internal abstract NtsGeometry ToNts();
        internal abstract GeometryBase Copy();
        // Takes the content of another geometry of the same kind (for operations that change the geometry in place).
        internal abstract void Assign(GeometryBase other);

        internal T CopyCommon<T>(T g) where T : GeometryBase
        {
            g.SpatialReference = SpatialReference; g.ZAware = ZAware; g.MAware = MAware;
            return g;
        }

        // IClone
        public IClone Clone() { return Copy(); }
        void IClone.Assign(IClone src) { Assign((GeometryBase)src); }
        public bool IsEqual(IClone other) { var g = other as GeometryBase; return g != null && g.GeometryType == GeometryType && ToNts().EqualsExact(g.ToNts()); }
        public bool IsIdentical(IClone other) { return ReferenceEquals(this, other); }

        public virtual void QueryEnvelope(IEnvelope outEnvelope)
        {
            var pts = Vertices.ToList();
            if (pts.Count == 0) { outEnvelope.SetEmpty(); return; }
            outEnvelope.PutCoords(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Max(p => p.X), pts.Max(p => p.Y));
            var zs = pts.Where(p => !double.IsNaN(p.Z)).ToList();
            if (zs.Count > 0) { outEnvelope.ZMin = zs.Min(p => p.Z); outEnvelope.ZMax = zs.Max(p => p.Z); }
            outEnvelope.SpatialReference = SpatialReference;
        }

        public virtual IEnvelope Envelope
        {
            get { var e = new EnvelopeClass(); QueryEnvelope(e); return e; }
        }

        // No projection engine: the geometry takes the new system and keeps its coordinates.
        public void Project(ISpatialReference newReferenceSystem) { SpatialReference = newReferenceSystem; }
        public void SnapToSpatialReference() { }
        public void GeoNormalize() { }

        // IZAware / IMAware
        public bool ZAware { get; set; }
        public bool MAware { get; set; }
        public bool ZSimple { get { return Vertices.All(p => !double.IsNaN(p.Z)); } }
        public void DropZs() { foreach (var p in Vertices) p.Z = double.NaN; }
        public virtual void SetConstantZ(double Z) { foreach (var p in Vertices) p.Z = Z; }

        // ITopologicalOperator
        bool knownSimple;
        public bool IsKnownSimple { get { return knownSimple; } set { knownSimple = value; } }
        public bool IsKnownSimple_2 { set { knownSimple = value; } }
        public virtual bool IsSimple { get { var g = ToNts(); return g.IsValid && g.IsSimple; } }
        /// <summary>
        /// This only marks the geometry as known simple and changes no vertex. ArcGIS Simplify
        /// rewrites the geometry itself, for example by removing self-intersections and reorienting
        /// rings. Here IsSimple can still be false after this call, because it is computed anew
        /// from the coordinates.
        /// </summary>
        public virtual void Simplify() { knownSimple = true; }
        public virtual IGeometry Boundary
        {
            get { return Result(ToNts().Boundary, Dimension == esriGeometryDimension.esriGeometry2Dimension ? esriGeometryType.esriGeometryPolyline : esriGeometryType.esriGeometryMultipoint); }
        }
        public IGeometry Buffer(double distance) { return Result(ToNts().Buffer(distance), esriGeometryType.esriGeometryPolygon); }
        public void Clip(IEnvelope clipperEnvelope)
        {
            Assign((GeometryBase)Result(ToNts().Intersection(NtsConvert.ToNts(clipperEnvelope)), OwnKind));
        }
        public void QueryClipped(IEnvelope clipperEnvelope, IGeometry clippedGeometry)
        {
            var target = (GeometryBase)clippedGeometry;
            target.Assign((GeometryBase)Result(ToNts().Intersection(NtsConvert.ToNts(clipperEnvelope)), target.OwnKind));
        }
        public IGeometry ConvexHull() { var h = ToNts().ConvexHull(); return Result(h, NtsConvert.KindOf(h)); }
        // Lines only: the pieces of this line left and right of the cutter's direction (two empty lines when it misses).
        public virtual void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom)
        {
            NtsGeometry c = NtsConvert.ToNts(cutter), self = ToNts();
            var left = new List<NtsGeometry>(); var right = new List<NtsGeometry>();
            var cut = c.Intersects(self) ? self.Difference(c) : self.Factory.CreateMultiLineString();
            var cs = c.Coordinates;
            for (int i = 0; i < cut.NumGeometries; i++)
            {
                var p = cut.GetGeometryN(i).Coordinates;
                for (int k = 1; k < p.Length; k++)
                {
                    var m = new NetTopologySuite.Geometries.Coordinate((p[k - 1].X + p[k].X) / 2, (p[k - 1].Y + p[k].Y) / 2);
                    int j = Enumerable.Range(1, cs.Length - 1).OrderBy(n => new NetTopologySuite.Geometries.LineSegment(cs[n - 1], cs[n]).Distance(m)).First();
                    double side = (cs[j].X - cs[j - 1].X) * (m.Y - cs[j - 1].Y) - (cs[j].Y - cs[j - 1].Y) * (m.X - cs[j - 1].X);
                    (side > 0 ? left : right).Add(self.Factory.CreateLineString(new[] { p[k - 1], p[k] }));
                }
            }
            leftGeom = Result(Merged(self.Factory, left), OwnKind);
            rightGeom = Result(Merged(self.Factory, right), OwnKind);
        }
        static NtsGeometry Merged(NetTopologySuite.Geometries.GeometryFactory f, List<NtsGeometry> segments)
        {
            var merger = new NetTopologySuite.Operation.Linemerge.LineMerger();
            merger.Add(segments);
            return f.BuildGeometry(merger.GetMergedLineStrings());
        }
        public IGeometry Difference(IGeometry other) { return Result(ToNts().Difference(NtsConvert.ToNts(other)), OwnKind); }
        // The points (0 dimension) where a line or an area meets another: an area meets it along its boundary.
        public IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            NtsGeometry a = ToNts(), b = NtsConvert.ToNts(other);
            if (resultDimension == esriGeometryDimension.esriGeometry0Dimension && a.Dimension > 0 && b.Dimension > 0)
            {
                if (a.Dimension == NetTopologySuite.Geometries.Dimension.Surface) a = a.Boundary;
                if (b.Dimension == NetTopologySuite.Geometries.Dimension.Surface) b = b.Boundary;
            }
            return Result(a.Intersection(b), NtsConvert.KindOf(resultDimension));
        }
        public IGeometry SymmetricDifference(IGeometry other) { return Result(ToNts().SymmetricDifference(NtsConvert.ToNts(other)), OwnKind); }
        public IGeometry Union(IGeometry other) { return Result(ToNts().Union(NtsConvert.ToNts(other)), OwnKind); }
        // This geometry becomes the union of the given geometries.
        public void ConstructUnion(IEnumGeometry geometries)
        {
            var parts = new List<NtsGeometry>();
            geometries.Reset();
            for (var g = geometries.Next(); g != null; g = geometries.Next()) parts.Add(NtsConvert.ToNts(g));
            if (parts.Count == 0) { SetEmpty(); return; }
            Assign((GeometryBase)Result(NetTopologySuite.Operation.Union.UnaryUnionOp.Union(parts), OwnKind));
        }

        // The kind of geometry an overlay of this one gives back.
        internal virtual esriGeometryType OwnKind { get { return GeometryType; } }

        IGeometry Result(NtsGeometry g, esriGeometryType kind)
        {
            var r = NtsConvert.FromNts(g, kind);
            r.SpatialReference = SpatialReference;
            return r;
        }

        // IRelationalOperator
        public bool Contains(IGeometry other) { return ToNts().Contains(NtsConvert.ToNts(other)); }
        public bool Crosses(IGeometry other) { return ToNts().Crosses(NtsConvert.ToNts(other)); }
        public bool Disjoint(IGeometry other) { return ToNts().Disjoint(NtsConvert.ToNts(other)); }
        bool IRelationalOperator.Equals(IGeometry other) { return ToNts().EqualsTopologically(NtsConvert.ToNts(other)); }
        public bool Overlaps(IGeometry other) { return ToNts().Overlaps(NtsConvert.ToNts(other)); }
        public bool Touches(IGeometry other) { return ToNts().Touches(NtsConvert.ToNts(other)); }
        public bool Within(IGeometry other) { return ToNts().Within(NtsConvert.ToNts(other)); }
        // The relation is given as a DE-9IM pattern in the form "RELATE(G1, G2, 'pattern')" or as the bare pattern.
        public bool Relation(IGeometry other, string relationDescription)
        {
            string pattern = relationDescription;
            int q1 = pattern.IndexOf('\''), q2 = pattern.LastIndexOf('\'');
            if (q1 >= 0 && q2 > q1) pattern = pattern.Substring(q1 + 1, q2 - q1 - 1);
            return ToNts().Relate(NtsConvert.ToNts(other), pattern.Trim());
        }

        // IProximityOperator
        public double ReturnDistance(IGeometry other) { return ToNts().Distance(NtsConvert.ToNts(other)); }
        public IPoint ReturnNearestPoint(IPoint p, esriSegmentExtension extension)
        {
            var nearest = new PointClass();
            QueryNearestPoint(p, extension, nearest);
            return nearest;
        }
        public virtual void QueryNearestPoint(IPoint p, esriSegmentExtension extension, IPoint nearest)
        {
            // The extension argument is ignored, so the point always lies on the geometry itself.
            // ArcGIS can instead take it on a segment extended past its ends when an extension is
            // asked for.
            var cs = DistanceOp.NearestPoints(ToNts(), NtsConvert.ToNts(p));
            nearest.PutCoords(cs[0].X, cs[0].Y);
            nearest.SpatialReference = SpatialReference;
        }

        // IHitTest: the parts as lists of vertices (a point or multipoint gives one part per point).
        internal virtual IList<List<PointClass>> HitParts { get { return Vertices.Select(p => new List<PointClass> { p }).ToList(); } }

        public bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint, ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide)
        {
            double qx = QueryPoint.X, qy = QueryPoint.Y, best = double.MaxValue, bx = 0, by = 0;
            int bp = -1, bs = -1; bool right = false;
            Action<double, double, int, int, bool> offer = (x, y, p, s, r) =>
            {
                double d = Math.Sqrt((x - qx) * (x - qx) + (y - qy) * (y - qy));
                if (d <= searchRadius && d < best) { best = d; bx = x; by = y; bp = p; bs = s; right = r; }
            };
            var parts = HitParts;
            for (int p = 0; p < parts.Count; p++)
            {
                var pts = parts[p];
                switch (geometryPart)
                {
                    case esriGeometryHitPartType.esriGeometryPartVertex:
                        for (int i = 0; i < pts.Count; i++) offer(pts[i].X, pts[i].Y, p, i, false);
                        break;
                    case esriGeometryHitPartType.esriGeometryPartEndpoint:
                        if (pts.Count > 0) { offer(pts[0].X, pts[0].Y, p, 0, false); offer(pts[pts.Count - 1].X, pts[pts.Count - 1].Y, p, pts.Count - 1, false); }
                        break;
                    case esriGeometryHitPartType.esriGeometryPartMidpoint:
                        for (int i = 1; i < pts.Count; i++) offer((pts[i - 1].X + pts[i].X) / 2, (pts[i - 1].Y + pts[i].Y) / 2, p, i - 1, false);
                        break;
                    case esriGeometryHitPartType.esriGeometryPartBoundary:
                        if (pts.Count == 1) offer(pts[0].X, pts[0].Y, p, 0, false);
                        for (int i = 1; i < pts.Count; i++)
                        {
                            var a = pts[i - 1]; var b = pts[i];
                            double dx = b.X - a.X, dy = b.Y - a.Y, l2 = dx * dx + dy * dy;
                            double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((qx - a.X) * dx + (qy - a.Y) * dy) / l2));
                            offer(a.X + t * dx, a.Y + t * dy, p, i - 1, dx * (qy - a.Y) - dy * (qx - a.X) < 0);
                        }
                        break;
                }
            }
            if (geometryPart == esriGeometryHitPartType.esriGeometryPartCentroid && !IsEmpty)
            {
                var c = ToNts().Centroid;
                offer(c.X, c.Y, 0, 0, false);
            }
            if (bp < 0) return false;
            hitPoint.PutCoords(bx, by);
            hitPoint.SpatialReference = SpatialReference;
            hitDistance = best; hitPartIndex = bp; hitSegmentIndex = bs; bRightSide = right;
            return true;
        }

        // ITransform2D
        public virtual void Move(double dx, double dy) { foreach (var p in Vertices) { p.X += dx; p.Y += dy; } }
        public virtual void Rotate(IPoint origin, double rotationAngle)
        {
            double c = Math.Cos(rotationAngle), s = Math.Sin(rotationAngle);
            foreach (var p in Vertices)
            {
                double x = p.X - origin.X, y = p.Y - origin.Y;
                p.X = origin.X + x * c - y * s; p.Y = origin.Y + x * s + y * c;
            }
        }
        public virtual void Scale(IPoint origin, double sx, double sy)
        {
            foreach (var p in Vertices) { p.X = origin.X + (p.X - origin.X) * sx; p.Y = origin.Y + (p.Y - origin.Y) * sy; }
        }
    }
}
