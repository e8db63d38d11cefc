// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry): the stand-in's own bridge between its geometries and NetTopologySuite's.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    internal static class NtsConvert
    {
        internal static readonly GeometryFactory Factory = new GeometryFactory();

        internal static Coordinate ToCoordinate(PointClass p)
        {
            // Z is passed on when set, but M and ID never reach NetTopologySuite, so points
            // rebuilt by ToPoint come back with M as NaN and ID 0.
            return double.IsNaN(p.Z) ? new Coordinate(p.X, p.Y) : new CoordinateZ(p.X, p.Y, p.Z);
        }

        internal static PointClass ToPoint(Coordinate c)
        {
            var p = new PointClass();
            p.PutCoords(c.X, c.Y);
            if (!double.IsNaN(c.Z)) p.Z = c.Z;
            return p;
        }

        internal static NtsGeometry ToNts(IGeometry g)
        {
            var b = g as GeometryBase;
            if (b == null) throw new ArgumentException("not a geometry of this stand-in");
            return b.ToNts();
        }

        internal static Coordinate[] Coordinates(List<PointClass> pts, bool close)
        {
            var list = pts.Select(ToCoordinate).ToList();
            if (close && list.Count > 0 && !list[0].Equals2D(list[list.Count - 1])) list.Add(list[0].Copy());
            return list.ToArray();
        }

        // Polygon from rings: clockwise rings are exteriors (as in ArcGIS), the others holes of the exterior holding them.
        internal static NtsGeometry PolygonFromRings(IList<List<PointClass>> rings)
        {
            var shells = new List<LinearRing>();
            var holes = new List<LinearRing>();
            foreach (var r in rings)
            {
                var cs = Coordinates(r, true);
                // A ring of fewer than four coordinates after closing is left out of the shape
                // that every operation through this bridge uses.
                if (cs.Length < 4) continue;
                var lr = Factory.CreateLinearRing(cs);
                if (Orientation.IsCCW(cs)) holes.Add(lr); else shells.Add(lr);
            }
            // With no clockwise ring at all, the counter-clockwise rings are taken as exteriors
            // instead of holes.
            if (shells.Count == 0) { shells = holes; holes = new List<LinearRing>(); }
            var holesOf = shells.Select(s => new List<LinearRing>()).ToList();
            foreach (var h in holes)
            {
                int owner = -1;
                for (int i = 0; i < shells.Count; i++)
                    if (Factory.CreatePolygon(shells[i]).Contains(h.StartPoint)) { owner = i; break; }
                // A hole whose start point lies in no exterior becomes an exterior of its own.
                if (owner >= 0) holesOf[owner].Add(h); else { shells.Add(h); holesOf.Add(new List<LinearRing>()); }
            }
            var polys = shells.Select((s, i) => Factory.CreatePolygon(s, holesOf[i].ToArray())).ToArray();
            return polys.Length == 1 ? (NtsGeometry)polys[0] : Factory.CreateMultiPolygon(polys);
        }

        internal static IEnumerable<NtsGeometry> Atoms(NtsGeometry g)
        {
            if (g is GeometryCollection gc)
            {
                for (int i = 0; i < gc.NumGeometries; i++)
                    foreach (var a in Atoms(gc.GetGeometryN(i))) yield return a;
            }
            else if (!g.IsEmpty) yield return g;
        }

        // Result of an operation as a geometry of the given kind: 0 = multipoint (point when asked), 1 = polyline, 2 = polygon.
        internal static IGeometry FromNts(NtsGeometry g, esriGeometryType wanted)
        {
            var atoms = Atoms(g).ToList();
            switch (wanted)
            {
                case esriGeometryType.esriGeometryPoint:
                {
                    var p = new PointClass();
                    var pt = atoms.OfType<NetTopologySuite.Geometries.Point>().FirstOrDefault();
                    // With no point in the result, the point comes back empty, with X and Y as
                    // NaN.
                    if (pt != null) { p.PutCoords(pt.X, pt.Y); if (!double.IsNaN(pt.Coordinate.Z)) p.Z = pt.Coordinate.Z; }
                    return p;
                }
                case esriGeometryType.esriGeometryMultipoint:
                {
                    var m = new MultipointClass();
                    foreach (var pt in atoms.OfType<NetTopologySuite.Geometries.Point>()) m.Points.Add(ToPoint(pt.Coordinate));
                    return m;
                }
                case esriGeometryType.esriGeometryPolyline:
                {
                    var l = new PolylineClass();
                    foreach (var ls in atoms.OfType<LineString>())
                    {
                        var path = new PathClass();
                        path.Points.AddRange(ls.Coordinates.Select(ToPoint));
                        l.PartList.Add(path);
                    }
                    return l;
                }
                case esriGeometryType.esriGeometryPolygon:
                {
                    var pg = new PolygonClass();
                    foreach (var poly in atoms.OfType<NetTopologySuite.Geometries.Polygon>())
                    {
                        pg.PartList.Add(Ring(poly.ExteriorRing, false));
                        foreach (var h in poly.InteriorRings) pg.PartList.Add(Ring(h, true));
                    }
                    return pg;
                }
                case esriGeometryType.esriGeometryEnvelope:
                {
                    var e = new EnvelopeClass();
                    if (!g.IsEmpty) e.PutCoords(g.EnvelopeInternal.MinX, g.EnvelopeInternal.MinY, g.EnvelopeInternal.MaxX, g.EnvelopeInternal.MaxY);
                    return e;
                }
            }
            throw new ArgumentException("no geometry of kind " + wanted);
        }

        // A ring written as ArcGIS keeps it: exterior clockwise, hole counter-clockwise.
        static RingClass Ring(LineString ls, bool hole)
        {
            var cs = ls.Coordinates;
            bool ccw = Orientation.IsCCW(cs);
            if (ccw != hole) cs = Enumerable.Reverse(cs).ToArray();
            var r = new RingClass();
            r.Points.AddRange(cs.Select(ToPoint));
            return r;
        }

        internal static esriGeometryType KindOf(NtsGeometry g)
        {
            switch (g.Dimension)
            {
                case Dimension.Point: return esriGeometryType.esriGeometryMultipoint;
                case Dimension.Curve: return esriGeometryType.esriGeometryPolyline;
                default: return esriGeometryType.esriGeometryPolygon;
            }
        }

        internal static esriGeometryType KindOf(esriGeometryDimension d)
        {
            switch (d)
            {
                case esriGeometryDimension.esriGeometry0Dimension: return esriGeometryType.esriGeometryMultipoint;
                case esriGeometryDimension.esriGeometry1Dimension: return esriGeometryType.esriGeometryPolyline;
                default: return esriGeometryType.esriGeometryPolygon;
            }
        }
    }
}
