// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the stand-in's common base of polylines and polygons, kept as their parts.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Simplify;

namespace ESRI.ArcGIS.Geometry
{
    public abstract class PolycurveGeometry : CurveGeometry, IPolycurve, IGeometryCollection
    {
        internal readonly List<PartGeometry> PartList = new List<PartGeometry>();
        internal abstract PartGeometry NewPart();
        internal override IList<List<PointClass>> PartPoints { get { return PartList.Select(p => p.Points).ToList(); } }
        internal override bool Multipart { get { return true; } }
        internal override List<PointClass> PartForAdd(bool newPart)
        {
            if (newPart || PartList.Count == 0) PartList.Add(NewPart());
            return PartList[PartList.Count - 1].Points;
        }
        internal override void RemovePart(List<PointClass> part) { PartList.RemoveAll(p => p.Points == part); }
        internal override void ReverseParts() { PartList.Reverse(); }
        public override void SetEmpty() { PartList.Clear(); }
        internal override void Assign(GeometryBase other)
        {
            PartList.Clear();
            var src = other as PolycurveGeometry;
            if (src != null) { foreach (var p in src.PartList) { var n = NewPart(); n.Assign(p); PartList.Add(n); } }
            else if (other is CurveGeometry) { var n = NewPart(); n.Assign(other); PartList.Add(n); }
        }

        // IGeometryCollection: the parts themselves (changing one changes this geometry).
        public int GeometryCount { get { return PartList.Count; } }
        public IGeometry get_Geometry(int index) { return PartList[index]; }
        public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
        {
            PartGeometry part = inGeometry as PartGeometry;
            if (part == null || part.GetType() != NewPart().GetType())
            {
                part = NewPart();
                part.Assign((GeometryBase)inGeometry);
            }
            if (before is int) PartList.Insert((int)before, part);
            else if (after is int) PartList.Insert((int)after + 1, part);
            else PartList.Add(part);
        }
        public void AddGeometryCollection(IGeometryCollection newGeometries)
        {
            object missing = Type.Missing;
            for (int i = 0; i < newGeometries.GeometryCount; i++) AddGeometry(newGeometries.get_Geometry(i), ref missing, ref missing);
        }
        public void RemoveGeometries(int index, int count) { PartList.RemoveRange(index, count); }
        /// <summary>
        /// Empty here; in ArcObjects this call tells the geometry that parts reached through
        /// get_Geometry were edited in place.
        /// </summary>
        public void GeometriesChanged() { }

        // IPolycurve
        public void Densify(double maxSegmentLength, double maxDeviation)
        {
            if (maxSegmentLength <= 0) return;
            foreach (var part in PartList)
            {
                var pts = new List<PointClass>();
                for (int i = 0; i < part.Points.Count; i++)
                {
                    var b = part.Points[i];
                    if (i > 0)
                    {
                        var a = part.Points[i - 1];
                        double d = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                        int n = (int)Math.Ceiling(d / maxSegmentLength);
                        for (int k = 1; k < n; k++)
                        {
                            var p = new PointClass(); p.PutCoords(a.X + (b.X - a.X) * k / n, a.Y + (b.Y - a.Y) * k / n);
                            if (!double.IsNaN(a.Z) && !double.IsNaN(b.Z)) p.Z = a.Z + (b.Z - a.Z) * k / n;
                            pts.Add(p);
                        }
                    }
                    pts.Add(b);
                }
                part.Points.Clear(); part.Points.AddRange(pts);
            }
        }
        /// <summary>Replaces each part by a smooth curve through its vertices (a Catmull-Rom spline, 8 points
        /// per segment; a closed part stays closed).</summary>
        public void Smooth(double maxAllowableOffset)
        {
            // maxAllowableOffset is not read here, whereas in ArcObjects it bounds how far the
            // smoothed curve may stray from the input.
            foreach (var part in PartList)
            {
                var v = part.Points;
                if (v.Count < 3) continue;
                bool closed = v[0].SameXY(v[v.Count - 1]);
                int n = closed ? v.Count - 1 : v.Count;
                System.Func<int, PointClass> at = i => closed ? v[((i % n) + n) % n] : v[Math.Max(0, Math.Min(n - 1, i))];
                var pts = new List<PointClass>();
                int segs = closed ? n : n - 1;
                for (int i = 0; i < segs; i++)
                {
                    PointClass p0 = at(i - 1), p1 = at(i), p2 = at(i + 1), p3 = at(i + 2);
                    for (int k = 0; k < 8; k++)
                    {
                        double t = k / 8.0, t2 = t * t, t3 = t2 * t;
                        var p = new PointClass();
                        p.PutCoords(0.5 * (2 * p1.X + (p2.X - p0.X) * t + (2 * p0.X - 5 * p1.X + 4 * p2.X - p3.X) * t2 + (3 * p1.X - p0.X - 3 * p2.X + p3.X) * t3),
                                    0.5 * (2 * p1.Y + (p2.Y - p0.Y) * t + (2 * p0.Y - 5 * p1.Y + 4 * p2.Y - p3.Y) * t2 + (3 * p1.Y - p0.Y - 3 * p2.Y + p3.Y) * t3));
                        pts.Add(p);
                    }
                }
                pts.Add(closed ? v[0].CopyPoint() : v[n - 1].CopyPoint());
                part.Points.Clear(); part.Points.AddRange(pts);
            }
        }
        public void Generalize(double maxAllowableOffset)
        {
            foreach (var part in PartList)
            {
                if (part.Points.Count < 3) continue;
                var line = NtsConvert.Factory.CreateLineString(NtsConvert.Coordinates(part.Points, false));
                var simple = DouglasPeuckerSimplifier.Simplify(line, maxAllowableOffset);
                part.Points.Clear(); part.Points.AddRange(simple.Coordinates.Select(NtsConvert.ToPoint));
            }
        }
    }
}
