// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.BezierCurveClass): a cubic Bezier segment, kept as its
// densified vertices from the first control point to the last.
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public class BezierCurveClass : SegmentGeometry, IBezierCurveGEN
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryBezier3Curve; } }
        internal override List<PointClass> Densified() { return Points.Select(p => p.CopyPoint()).ToList(); }
        internal override GeometryBase Copy() { var g = CopyCommon(new BezierCurveClass()); g.Assign(this); return g; }

        public void PutCoords(ref IPoint[] ControlPoints)
        {
            IPoint p0 = ControlPoints[0], p1 = ControlPoints[1], p2 = ControlPoints[2], p3 = ControlPoints[3];
            Points.Clear();
            // Real ArcGIS keeps the four control points and the exact curve, but this stub keeps
            // only 33 sampled vertices (t = 0, 1/32, …, 1).
            const int n = 32;
            for (int k = 0; k <= n; k++)
            {
                double t = (double)k / n, u = 1 - t;
                double a = u * u * u, b = 3 * u * u * t, c = 3 * u * t * t, d = t * t * t;
                PointClass p = new PointClass();
                p.PutCoords(a * p0.X + b * p1.X + c * p2.X + d * p3.X, a * p0.Y + b * p1.Y + c * p2.Y + d * p3.Y);
                Points.Add(p);
            }
        }
    }
}
