// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the stand-in's common base of paths, rings, polylines and polygons:
// vertices kept as lists of points per part; curve segments added are kept as their densified vertices.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class CurveGeometry : GeometryBase, ICurve, IPointCollection, ISegmentCollection
    {
        internal abstract IList<List<PointClass>> PartPoints { get; }
        // The part new vertices go to; a multipart geometry starts a new part when asked or when it has none.
        internal abstract List<PointClass> PartForAdd(bool newPart);
        internal virtual bool Multipart { get { return false; } }
        internal virtual bool Closed { get { return false; } }

        internal override IEnumerable<PointClass> Vertices { get { return PartPoints.SelectMany(p => p); } }
        internal override IList<List<PointClass>> HitParts { get { return PartPoints; } }

        void Locate(int i, out List<PointClass> part, out int j)
        {
            foreach (var p in PartPoints)
            {
                if (i < p.Count) { part = p; j = i; return; }
                i -= p.Count;
            }
            throw new ArgumentOutOfRangeException("index");
        }

        // IPointCollection
        public int PointCount { get { return PartPoints.Sum(p => p.Count); } }
        public IPoint get_Point(int i)
        {
            List<PointClass> part; int j; Locate(i, out part, out j);
            var p = part[j].CopyPoint(); p.SpatialReference = SpatialReference; return p;
        }
        public void UpdatePoint(int i, IPoint p) { List<PointClass> part; int j; Locate(i, out part, out j); part[j] = PointClass.From(p); }
        public void QueryPoint(int i, IPoint p) { List<PointClass> part; int j; Locate(i, out part, out j); ((GeometryBase)p).Assign(part[j]); }
        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            var pt = PointClass.From(inPoint);
            List<PointClass> part; int j;
            if (before is int)
            {
                int b = (int)before;
                if (b >= PointCount) PartForAdd(false).Add(pt); else { Locate(b, out part, out j); part.Insert(j, pt); }
            }
            else if (after is int)
            {
                Locate((int)after, out part, out j); part.Insert(j + 1, pt);
            }
            else PartForAdd(false).Add(pt);
        }
        // Adds points given as the first of an array of Count; a managed reference holds one point, so Count is 1.
        public void AddPoints(int Count, ref IPoint newPoints)
        {
            // Real ArcGIS reads Count points from the array that starts at newPoints, but this
            // stub throws for any Count other than 1.
            if (Count != 1) throw new ArgumentException("Only one point can be passed by reference.", "Count");
            object missing = Type.Missing;
            AddPoint(newPoints, ref missing, ref missing);
        }
        public void AddPointCollection(IPointCollection newPoints)
        {
            for (int i = 0; i < newPoints.PointCount; i++) PartForAdd(false).Add(PointClass.From(newPoints.get_Point(i)));
        }
        public void RemovePoints(int index, int count)
        {
            for (int k = 0; k < count; k++) { List<PointClass> part; int j; Locate(index, out part, out j); part.RemoveAt(j); }
            if (Multipart) foreach (var p in PartPoints.Where(p => p.Count == 0).ToList()) RemovePart(p);
        }
        internal virtual void RemovePart(List<PointClass> part) { }
        public void SetPointCollection(IPointCollection newPoints) { SetEmpty(); AddPointCollection(newPoints); }

        // ISegmentCollection
        public int SegmentCount { get { return PartPoints.Sum(p => Math.Max(0, p.Count - 1)); } }
        public ISegment get_Segment(int i)
        {
            foreach (var p in PartPoints)
            {
                int n = Math.Max(0, p.Count - 1);
                if (i < n) { var l = new LineClass(); l.PutCoords(p[i], p[i + 1]); l.SpatialReference = SpatialReference; return l; }
                i -= n;
            }
            throw new ArgumentOutOfRangeException("i");
        }
        // One segment fits the out parameter: the one at Index.
        public void QuerySegments(int Index, int count, out ISegment segments) { segments = get_Segment(Index); }
        public void AddSegment(ISegment inSegment, ref object before, ref object after)
        {
            // Real ArcGIS keeps an added curve as one segment, but here it becomes its densified
            // chords, so a Bezier curve added here raises SegmentCount by 32 and get_Segment
            // returns only lines.
            var pts = ((SegmentGeometry)inSegment).Densified();
            var part = PartForAdd(false);
            if (Multipart && part.Count > 0 && !part[part.Count - 1].SameXY(pts[0])) part = PartForAdd(true);
            if (part.Count == 0) part.Add(pts[0]);
            part.AddRange(pts.Skip(1));
        }
        public void AddSegmentCollection(ISegmentCollection segments)
        {
            var src = segments as CurveGeometry;
            if (src == null) throw new ArgumentException("not a segment collection of this stand-in");
            foreach (var sp in src.PartPoints)
            {
                var part = PartForAdd(false);
                if (Multipart && part.Count > 0 && sp.Count > 0 && !part[part.Count - 1].SameXY(sp[0])) part = PartForAdd(true);
                part.AddRange(sp.Skip(part.Count > 0 && sp.Count > 0 && part[part.Count - 1].SameXY(sp[0]) ? 1 : 0).Select(p => p.CopyPoint()));
            }
        }
        // A circle as a closed clockwise ring of short chords.
        public void SetCircle(IPoint cp, double circleRadius)
        {
            SetEmpty();
            var part = PartForAdd(true);
            // Real ArcGIS SetCircle makes one circular-arc segment, but this stub builds 180
            // straight chords of 2 degrees each.
            const int n = 180;
            for (int k = 0; k <= n; k++)
            {
                double a = -2 * Math.PI * k / n;
                var p = new PointClass(); p.PutCoords(cp.X + circleRadius * Math.Cos(a), cp.Y + circleRadius * Math.Sin(a)); part.Add(p);
            }
        }
        public void SetRectangle(IEnvelope e)
        {
            SetEmpty();
            var part = PartForAdd(true);
            foreach (var p in new[] { e.LowerLeft, e.UpperLeft, e.UpperRight, e.LowerRight, e.LowerLeft }) part.Add(PointClass.From(p));
        }

        public IEnumSegment EnumSegments { get { return new EnumSegmentClass(PartPoints, SpatialReference); } }

        // ICurve
        static double Dist(PointClass a, PointClass b) { return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)); }
        static double PartLength(List<PointClass> p) { double s = 0; for (int i = 1; i < p.Count; i++) s += Dist(p[i - 1], p[i]); return s; }
        public double Length { get { return PartPoints.Sum(p => PartLength(p)); } }
        PointClass First { get { var p = PartPoints.FirstOrDefault(x => x.Count > 0); return p == null ? null : p[0]; } }
        PointClass Last { get { var p = PartPoints.LastOrDefault(x => x.Count > 0); return p == null ? null : p[p.Count - 1]; } }
        public IPoint FromPoint
        {
            get { var p = new PointClass(); QueryFromPoint(p); return p; }
            set { if (First == null) PartForAdd(false).Add(PointClass.From(value)); else First.Assign((GeometryBase)value); }
        }
        public IPoint ToPoint
        {
            get { var p = new PointClass(); QueryToPoint(p); return p; }
            set { if (Last == null || PointCount < 2) PartForAdd(false).Add(PointClass.From(value)); else Last.Assign((GeometryBase)value); }
        }
        public void QueryFromPoint(IPoint from) { if (First == null) from.SetEmpty(); else ((GeometryBase)from).Assign(First); from.SpatialReference = SpatialReference; }
        public void QueryToPoint(IPoint to) { if (Last == null) to.SetEmpty(); else ((GeometryBase)to).Assign(Last); to.SpatialReference = SpatialReference; }
        public bool IsClosed { get { return First != null && PointCount > 2 && First.SameXY(Last); } }
        public void ReverseOrientation()
        {
            foreach (var p in PartPoints) p.Reverse();
            ReverseParts();
        }
        internal virtual void ReverseParts() { }

        // The vertices in order along the curve, with each one's distance from the start (parts follow one another).
        IEnumerable<Tuple<PointClass, PointClass, double>> Segments()
        {
            double d = 0;
            foreach (var p in PartPoints)
                for (int i = 1; i < p.Count; i++) { yield return Tuple.Create(p[i - 1], p[i], d); d += Dist(p[i - 1], p[i]); }
        }

        /// <summary>The line of the given length from the point at that distance along the curve, at right
        /// angles to the curve there, to its left (the direction of travel turned anticlockwise).</summary>
        public void QueryNormal(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, double length, ILine normal)
        {
            // The direction is a chord to a point one millionth of the length further on (or back,
            // at the end), whereas real ArcGIS uses the exact tangent of the segment there.
            double len = Length, d = asRatio ? distanceAlongCurve * len : distanceAlongCurve, step = len * 1e-6;
            IPoint p = new PointClass(), q = new PointClass();
            QueryPoint(extension, d, false, p);
            bool atEnd = d + step > len;
            QueryPoint(extension, atEnd ? d - step : d + step, false, q);
            double dx = atEnd ? p.X - q.X : q.X - p.X, dy = atEnd ? p.Y - q.Y : q.Y - p.Y, n = Math.Sqrt(dx * dx + dy * dy);
            IPoint to = new PointClass();
            to.PutCoords(n == 0 ? p.X : p.X - dy / n * length, n == 0 ? p.Y : p.Y + dx / n * length);
            normal.PutCoords(p, to);
        }

        /// <summary>The line of the given length from the point at that distance along the curve, in the
        /// curve's direction of travel there.</summary>
        public void QueryTangent(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, double length, ILine tangent)
        {
            double len = Length, d = asRatio ? distanceAlongCurve * len : distanceAlongCurve, step = len * 1e-6;
            IPoint p = new PointClass(), q = new PointClass();
            QueryPoint(extension, d, false, p);
            bool atEnd = d + step > len;
            QueryPoint(extension, atEnd ? d - step : d + step, false, q);
            double dx = atEnd ? p.X - q.X : q.X - p.X, dy = atEnd ? p.Y - q.Y : q.Y - p.Y, n = Math.Sqrt(dx * dx + dy * dy);
            IPoint to = new PointClass();
            to.PutCoords(n == 0 ? p.X : p.X + dx / n * length, n == 0 ? p.Y : p.Y + dy / n * length);
            tangent.PutCoords(p, to);
        }

        public void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            double len = Length, d = asRatio ? distanceAlongCurve * len : distanceAlongCurve;
            var segs = Segments().ToList();
            if (segs.Count == 0) { if (First != null) ((GeometryBase)outPoint).Assign(First); else outPoint.SetEmpty(); return; }
            if (extension == esriSegmentExtension.esriNoExtension) d = Math.Max(0, Math.Min(len, d));
            var s = segs.FirstOrDefault(x => d <= x.Item3 + Dist(x.Item1, x.Item2)) ?? segs[segs.Count - 1];
            if (d < 0) s = segs[0];
            double sl = Dist(s.Item1, s.Item2), t = sl == 0 ? 0 : (d - s.Item3) / sl;
            outPoint.PutCoords(s.Item1.X + t * (s.Item2.X - s.Item1.X), s.Item1.Y + t * (s.Item2.Y - s.Item1.Y));
            if (!double.IsNaN(s.Item1.Z) && !double.IsNaN(s.Item2.Z)) outPoint.Z = s.Item1.Z + t * (s.Item2.Z - s.Item1.Z);
            outPoint.SpatialReference = SpatialReference;
        }

        public void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint, ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide)
        {
            double best = double.MaxValue, along = 0, bx = double.NaN, by = double.NaN; bool right = false;
            foreach (var s in Segments())
            {
                double dx = s.Item2.X - s.Item1.X, dy = s.Item2.Y - s.Item1.Y, l2 = dx * dx + dy * dy;
                double t = l2 == 0 ? 0 : ((inPoint.X - s.Item1.X) * dx + (inPoint.Y - s.Item1.Y) * dy) / l2;
                // Clamping t to each segment means the extension argument is ignored, whereas real
                // ArcGIS with an extending option can put the nearest point on the curve extended
                // past its ends.
                t = Math.Max(0, Math.Min(1, t));
                double x = s.Item1.X + t * dx, y = s.Item1.Y + t * dy;
                double dd = Math.Sqrt((inPoint.X - x) * (inPoint.X - x) + (inPoint.Y - y) * (inPoint.Y - y));
                if (dd < best)
                {
                    best = dd; bx = x; by = y; along = s.Item3 + t * Math.Sqrt(l2);
                    right = dx * (inPoint.Y - s.Item1.Y) - dy * (inPoint.X - s.Item1.X) < 0;
                }
            }
            if (double.IsNaN(bx) && First != null) { bx = First.X; by = First.Y; best = Dist(First, PointClass.From(inPoint)); }
            if (outPoint != null) { outPoint.PutCoords(bx, by); outPoint.SpatialReference = SpatialReference; }
            double len = Length;
            distanceAlongCurve = asRatio ? (len == 0 ? 0 : along / len) : along;
            distanceFromCurve = best;
            bRightSide = right;
        }

        public void GetSubcurve(double fromDistance, double toDistance, bool asRatio, out ICurve outSubcurve)
        {
            double len = Length;
            double a = asRatio ? fromDistance * len : fromDistance, b = asRatio ? toDistance * len : toDistance;
            var result = (CurveGeometry)CopyCommon(NewEmpty());
            foreach (var s in Segments())
            {
                double sl = Dist(s.Item1, s.Item2), s0 = s.Item3, s1 = s0 + sl;
                if (s1 < a || s0 > b || sl == 0) continue;
                double t0 = Math.Max(0, (a - s0) / sl), t1 = Math.Min(1, (b - s0) / sl);
                var p0 = Lerp(s.Item1, s.Item2, t0); var p1 = Lerp(s.Item1, s.Item2, t1);
                var part = result.PartForAdd(false);
                if (part.Count > 0 && !part[part.Count - 1].SameXY(p0)) part = result.PartForAdd(true);
                if (part.Count == 0) part.Add(p0);
                part.Add(p1);
            }
            outSubcurve = result;
        }
        static PointClass Lerp(PointClass a, PointClass b, double t)
        {
            var p = new PointClass(); p.PutCoords(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y));
            if (!double.IsNaN(a.Z) && !double.IsNaN(b.Z)) p.Z = a.Z + t * (b.Z - a.Z);
            return p;
        }
        // An empty geometry of the kind a subcurve of this one is.
        internal abstract GeometryBase NewEmpty();

        // Signed area of the parts, clockwise rings positive (as in ArcGIS).
        internal double SignedArea()
        {
            double s = 0;
            foreach (var p in PartPoints)
            {
                if (p.Count < 3) continue;
                double a = 0;
                for (int i = 0; i < p.Count; i++) { var u = p[i]; var v = p[(i + 1) % p.Count]; a += u.X * v.Y - v.X * u.Y; }
                s += -a / 2;
            }
            return s;
        }
    }
}
