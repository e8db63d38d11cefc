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

        public void GetAxes(ref double semiMajor, ref double semiMinor, ref double minorMajorRatio)
        {
            semiMajor = m_semiMajor;
            semiMinor = m_semiMajor * m_ratio;
            minorMajorRatio = m_ratio;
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
