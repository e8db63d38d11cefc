// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.CircularArcClass): a circular arc segment, kept as its densified vertices from start to end.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public class CircularArcClass : SegmentGeometry, ICircularArc, IConstructCircularArc
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryCircularArc; } }
        internal override List<PointClass> Densified() { return Points.Select(p => p.CopyPoint()).ToList(); }
        internal override GeometryBase Copy() { var g = CopyCommon(new CircularArcClass()); g.Assign(this); g.m_center = m_center; g.Radius = Radius; g.FromAngle = FromAngle; g.CentralAngle = CentralAngle; return g; }

        private PointClass m_center;
        public IPoint CenterPoint { get { return m_center == null ? null : m_center.CopyPoint(); } }
        public double Radius { get; private set; }
        public double FromAngle { get; private set; }
        public double CentralAngle { get; private set; }
        public double ToAngle { get { return FromAngle + CentralAngle; } }
        /// <summary>Whether the arc runs counter-clockwise from its start to its end.</summary>
        public bool IsCounterClockwise { get { return CentralAngle >= 0; } }

        /// <summary>The full circle of the given centre and radius, starting and ending east of the centre.</summary>
        public void ConstructCircle(IPoint centerPoint, double radius, bool isCCW)
        {
            m_center = PointClass.From(centerPoint);
            Radius = radius;
            FromAngle = 0;
            CentralAngle = isCCW ? 2 * Math.PI : -2 * Math.PI;
            Points.Clear();
            // Real ArcGIS stores an exact circle, but this stub keeps 73 vertices, one every 5
            // degrees, so lengths and distances along it follow chords.
            for (int k = 0; k <= 72; k++)
            {
                PointClass p = new PointClass();
                p.PutCoords(centerPoint.X + radius * Math.Cos(CentralAngle * k / 72), centerPoint.Y + radius * Math.Sin(CentralAngle * k / 72));
                Points.Add(p);
            }
        }

        /// <summary>The arc from fromPoint to toPoint sweeping centralAngle (radians) counter-clockwise when isCCW, else clockwise.</summary>
        public void ConstructEndPointsAngle(IPoint fromPoint, IPoint toPoint, bool isCCW, double centralAngle)
        {
            double dx = toPoint.X - fromPoint.X, dy = toPoint.Y - fromPoint.Y;
            double chord = Math.Sqrt(dx * dx + dy * dy);
            double half = centralAngle / 2;
            double r = chord / (2 * Math.Sin(half));
            double d = r * Math.Cos(half) * (isCCW ? 1 : -1);
            double cx = (fromPoint.X + toPoint.X) / 2 - dy / chord * d;
            double cy = (fromPoint.Y + toPoint.Y) / 2 + dx / chord * d;
            double a0 = Math.Atan2(fromPoint.Y - cy, fromPoint.X - cx);
            double sweep = isCCW ? centralAngle : -centralAngle;
            m_center = new PointClass();
            m_center.PutCoords(cx, cy);
            Radius = Math.Abs(r);
            FromAngle = a0;
            CentralAngle = sweep;
            int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(centralAngle) / (Math.PI / 36)));
            Points.Clear();
            Points.Add(PointClass.From(fromPoint));
            for (int k = 1; k < n; k++)
            {
                PointClass p = new PointClass();
                p.PutCoords(cx + r * Math.Cos(a0 + sweep * k / n), cy + r * Math.Sin(a0 + sweep * k / n));
                Points.Add(p);
            }
            Points.Add(PointClass.From(toPoint));
        }

        /// <summary>The arc from <paramref name="from"/> through <paramref name="middle"/> to <paramref name="to"/>
        /// (a straight line when the three points are on one line).</summary>
        public void ConstructThreePoints(IPoint from, IPoint middle, IPoint to, bool useExistingCenter)
        {
            double ax = from.X, ay = from.Y, bx = middle.X, by = middle.Y, cx = to.X, cy = to.Y;
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            if (d == 0)
            {
                Points.Clear(); Points.Add(PointClass.From(from)); Points.Add(PointClass.From(to));
                return;
            }
            double ux = ((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d;
            double uy = ((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d;
            double a0 = Math.Atan2(ay - uy, ax - ux), am = Math.Atan2(by - uy, bx - ux), a1 = Math.Atan2(cy - uy, cx - ux);
            double ccwToMid = ((am - a0) % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI);
            double ccwToEnd = ((a1 - a0) % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI);
            double sweep = ccwToMid <= ccwToEnd ? ccwToEnd : ccwToEnd - 2 * Math.PI;
            SetArc(ux, uy, Math.Sqrt((ax - ux) * (ax - ux) + (ay - uy) * (ay - uy)), a0, sweep);
        }

        /// <summary>The arc about <paramref name="center"/> starting at <paramref name="from"/>, arcDistance long
        /// along the circle, counter-clockwise when isCCW.</summary>
        public void ConstructArcDistance(IPoint center, IPoint from, bool isCCW, double arcDistance)
        {
            double r = Math.Sqrt((from.X - center.X) * (from.X - center.X) + (from.Y - center.Y) * (from.Y - center.Y));
            double sweep = r == 0 ? 0 : arcDistance / r;
            SetArc(center.X, center.Y, r, Math.Atan2(from.Y - center.Y, from.X - center.X), isCCW ? sweep : -sweep);
        }

        /// <summary>The arc about cp of the given radius, from fromAngle sweeping centralAngle (radians, counter-clockwise when positive).</summary>
        public void PutCoordsByAngle(IPoint cp, double fromAngle, double centralAngle, double arcRadius)
        {
            SetArc(cp.X, cp.Y, arcRadius, fromAngle, centralAngle);
        }

        private void SetArc(double cx, double cy, double r, double a0, double sweep)
        {
            m_center = new PointClass();
            m_center.PutCoords(cx, cy);
            Radius = r;
            FromAngle = a0;
            CentralAngle = sweep;
            // Real ArcGIS stores the exact arc, but this stub samples it every 5 degrees of sweep
            // with at least 2 chords, so a 90-degree sweep gives 18 chords and 19 vertices.
            int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 36)));
            Points.Clear();
            for (int k = 0; k <= n; k++)
            {
                PointClass p = new PointClass();
                p.PutCoords(cx + r * Math.Cos(a0 + sweep * k / n), cy + r * Math.Sin(a0 + sweep * k / n));
                Points.Add(p);
            }
        }
    }
}
