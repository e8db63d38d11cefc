// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.EnvelopeClass): an axis-aligned rectangle.
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class EnvelopeClass : GeometryBase, IEnvelope, IArea, Envelope
    {
        double xmin = double.NaN, ymin = double.NaN, xmax = double.NaN, ymax = double.NaN;
        public EnvelopeClass() { ZMin = ZMax = double.NaN; }
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEnvelope; } }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry2Dimension; } }
        public override bool IsEmpty { get { return double.IsNaN(xmin); } }
        public override void SetEmpty() { xmin = ymin = xmax = ymax = double.NaN; }
        internal override esriGeometryType OwnKind { get { return esriGeometryType.esriGeometryPolygon; } }
        public double XMin { get { return xmin; } set { xmin = value; if (double.IsNaN(xmax)) xmax = value; } }
        public double YMin { get { return ymin; } set { ymin = value; if (double.IsNaN(ymax)) ymax = value; } }
        public double XMax { get { return xmax; } set { xmax = value; if (double.IsNaN(xmin)) xmin = value; } }
        public double YMax { get { return ymax; } set { ymax = value; if (double.IsNaN(ymin)) ymin = value; } }
        public double ZMin { get; set; }
        public double ZMax { get; set; }
        public double Width { get { return xmax - xmin; } set { double c = (xmin + xmax) / 2; xmin = c - value / 2; xmax = c + value / 2; } }
        public double Height { get { return ymax - ymin; } set { double c = (ymin + ymax) / 2; ymin = c - value / 2; ymax = c + value / 2; } }
        IPoint Pt(double x, double y) { var p = new PointClass(); p.PutCoords(x, y); p.SpatialReference = SpatialReference; return p; }
        public IPoint LowerLeft { get { return Pt(xmin, ymin); } set { xmin = value.X; ymin = value.Y; } }
        public IPoint LowerRight { get { return Pt(xmax, ymin); } set { xmax = value.X; ymin = value.Y; } }
        public IPoint UpperLeft { get { return Pt(xmin, ymax); } set { xmin = value.X; ymax = value.Y; } }
        public IPoint UpperRight { get { return Pt(xmax, ymax); } set { xmax = value.X; ymax = value.Y; } }
        public void PutCoords(double XMin, double YMin, double XMax, double YMax)
        {
            xmin = Math.Min(XMin, XMax); xmax = Math.Max(XMin, XMax); ymin = Math.Min(YMin, YMax); ymax = Math.Max(YMin, YMax);
        }
        public void QueryCoords(out double XMin, out double YMin, out double XMax, out double YMax) { XMin = xmin; YMin = ymin; XMax = xmax; YMax = ymax; }
        public void Expand(double dx, double dy, bool asRatio)
        {
            if (asRatio) { Width = Width * dx; Height = Height * dy; }
            else { xmin -= dx; xmax += dx; ymin -= dy; ymax += dy; }
        }
        public void Union(IEnvelope inEnvelope)
        {
            if (inEnvelope == null || inEnvelope.IsEmpty) return;
            if (IsEmpty) { PutCoords(inEnvelope.XMin, inEnvelope.YMin, inEnvelope.XMax, inEnvelope.YMax); return; }
            xmin = Math.Min(xmin, inEnvelope.XMin); ymin = Math.Min(ymin, inEnvelope.YMin);
            xmax = Math.Max(xmax, inEnvelope.XMax); ymax = Math.Max(ymax, inEnvelope.YMax);
        }
        public void Intersect(IEnvelope inEnvelope)
        {
            if (IsEmpty || inEnvelope.IsEmpty) { SetEmpty(); return; }
            double a = Math.Max(xmin, inEnvelope.XMin), b = Math.Max(ymin, inEnvelope.YMin), c = Math.Min(xmax, inEnvelope.XMax), d = Math.Min(ymax, inEnvelope.YMax);
            if (a > c || b > d) SetEmpty(); else { xmin = a; ymin = b; xmax = c; ymax = d; }
        }
        public void CenterAt(IPoint p)
        {
            double w = Width, h = Height;
            xmin = p.X - w / 2; xmax = p.X + w / 2; ymin = p.Y - h / 2; ymax = p.Y + h / 2;
        }
        public void Offset(double X, double Y) { xmin += X; xmax += X; ymin += Y; ymax += Y; }
        public void Centroid_get(out double x, out double y) { x = (xmin + xmax) / 2; y = (ymin + ymax) / 2; }
        public override void Move(double dx, double dy) { Offset(dx, dy); }
        public override void SetConstantZ(double Z) { ZMin = ZMax = Z; }
        public double Area { get { return IsEmpty ? 0 : Width * Height; } }
        public IPoint Centroid { get { return Pt((xmin + xmax) / 2, (ymin + ymax) / 2); } }
        public IPoint LabelPoint { get { return Centroid; } }
        public void QueryCentroid(IPoint center) { center.PutCoords((xmin + xmax) / 2, (ymin + ymax) / 2); }
        public void QueryLabelPoint(IPoint labelPoint) { QueryCentroid(labelPoint); }
        public override void QueryEnvelope(IEnvelope outEnvelope)
        {
            if (IsEmpty) outEnvelope.SetEmpty(); else outEnvelope.PutCoords(xmin, ymin, xmax, ymax);
            outEnvelope.SpatialReference = SpatialReference;
        }
        internal override IEnumerable<PointClass> Vertices
        {
            get { if (!IsEmpty) { yield return (PointClass)LowerLeft; yield return (PointClass)UpperRight; } }
        }
        internal override NtsGeometry ToNts()
        {
            return IsEmpty ? (NtsGeometry)NtsConvert.Factory.CreatePolygon() : NtsConvert.Factory.ToGeometry(new NetTopologySuite.Geometries.Envelope(xmin, xmax, ymin, ymax));
        }
        internal override GeometryBase Copy() { var e = CopyCommon(new EnvelopeClass()); e.Assign(this); return e; }
        internal override void Assign(GeometryBase other)
        {
            if (other.IsEmpty) { SetEmpty(); return; }
            var env = other.Envelope;
            PutCoords(env.XMin, env.YMin, env.XMax, env.YMax);
            ZMin = env.ZMin; ZMax = env.ZMax;
        }
        public override void Rotate(IPoint origin, double rotationAngle) { throw new NotSupportedException("an envelope cannot be rotated"); }
        public override void Scale(IPoint origin, double sx, double sy)
        {
            PutCoords(origin.X + (xmin - origin.X) * sx, origin.Y + (ymin - origin.Y) * sy, origin.X + (xmax - origin.X) * sx, origin.Y + (ymax - origin.Y) * sy);
        }
    }
}
