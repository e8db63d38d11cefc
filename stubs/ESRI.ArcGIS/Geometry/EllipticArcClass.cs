// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.EllipticArcClass): an elliptic arc segment, kept as its
// centre, axes and rotation and handed on as its densified vertices from start to end.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public class EllipticArcClass : SegmentGeometry, IEllipticArc
    {
        private PointClass m_center;
        private double m_semiMajor, m_ratio = 1, m_rotation;

        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEllipticArc; } }
        internal override List<PointClass> Densified() { return Points.Select(p => p.CopyPoint()).ToList(); }
        internal override GeometryBase Copy() { var g = CopyCommon(new EllipticArcClass()); g.Assign(this); g.m_center = m_center; g.m_semiMajor = m_semiMajor; g.m_ratio = m_ratio; g.m_rotation = m_rotation; return g; }

        public IPoint CenterPoint { get { return m_center == null ? null : m_center.CopyPoint(); } }

        /// <summary>The rotation (radians) of the ellipse's major axis from the X axis.</summary>
        public double Rotation { get { return m_rotation; } }

        public void GetAxes(ref double semiMajor, ref double semiMinor, ref double minorMajorRatio)
        {
            semiMajor = m_semiMajor;
            semiMinor = m_semiMajor * m_ratio;
            minorMajorRatio = m_ratio;
        }

        /// <summary>
        /// The arc of the ellipse with the given centre, rotation (radians) and minor/major ratio that passes
        /// through FromPoint, from FromPoint to ToPoint the way orientation says (the whole ellipse when the
        /// two points are the same).
        /// </summary>
        public void PutCoords(bool ellipseStd, IPoint CenterPoint, IPoint FromPoint, IPoint ToPoint, double rotationAngle, double minorMajorRatio, esriArcOrientation orientation)
        {
            double cos = Math.Cos(rotationAngle), sin = Math.Sin(rotationAngle);
            // A point's place on the unrotated ellipse: its parameter angle and the semi-major axis it gives.
            Func<IPoint, double[]> param = p =>
            {
                double dx = p.X - CenterPoint.X, dy = p.Y - CenterPoint.Y;
                double u = dx * cos + dy * sin, v = (-dx * sin + dy * cos) / minorMajorRatio;
                return new[] { Math.Atan2(v, u), Math.Sqrt(u * u + v * v) };
            };
            double[] from = param(FromPoint), to = param(ToPoint);
            double ccw = to[0] - from[0];
            while (ccw <= 1e-12) ccw += 2 * Math.PI;
            if (ccw > 2 * Math.PI - 1e-12) ccw = 2 * Math.PI;
            double sweep;
            if (orientation == esriArcOrientation.esriArcCounterClockwise) sweep = ccw;
            else if (orientation == esriArcOrientation.esriArcClockwise) sweep = ccw - 2 * Math.PI == 0 ? -2 * Math.PI : ccw - 2 * Math.PI;
            else if (orientation == esriArcOrientation.esriArcMinor) sweep = ccw <= Math.PI ? ccw : ccw - 2 * Math.PI;
            else sweep = ccw > Math.PI ? ccw : ccw - 2 * Math.PI;
            PutCoordsByAngle(true, CenterPoint, from[0], sweep, rotationAngle, from[1], minorMajorRatio);
        }

        /// <summary>
        /// The arc of the ellipse with the given centre, semi-major axis, minor/major ratio and rotation
        /// (radians, of the major axis), from FromAngle sweeping CentralAngle (radians, counter-clockwise
        /// when positive), the angles taken on the unrotated ellipse (ellipseStd) or from the centre.
        /// </summary>
        public void PutCoordsByAngle(bool ellipseStd, IPoint CenterPoint, double FromAngle, double CentralAngle, double rotationAngle, double semiMajor, double minorMajorRatio)
        {
            m_center = PointClass.From(CenterPoint);
            m_semiMajor = semiMajor;
            m_ratio = minorMajorRatio;
            m_rotation = rotationAngle;
            double a = semiMajor, b = semiMajor * minorMajorRatio, cos = Math.Cos(rotationAngle), sin = Math.Sin(rotationAngle);
            int n = Math.Max(2, (int)Math.Ceiling(Math.Abs(CentralAngle) / (Math.PI / 36)));
            Points.Clear();
            for (int k = 0; k <= n; k++)
            {
                double t = FromAngle + CentralAngle * k / n;
                if (!ellipseStd)
                    t -= rotationAngle;
                double x = a * Math.Cos(t), y = b * Math.Sin(t);
                PointClass p = new PointClass();
                p.PutCoords(CenterPoint.X + x * cos - y * sin, CenterPoint.Y + x * sin + y * cos);
                Points.Add(p);
            }
        }
    }
}
