// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.PointClass): a point keeping X, Y, Z, M and ID.
using System.Collections.Generic;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class PointClass : GeometryBase, IPoint
    {
        public PointClass() { X = double.NaN; Y = double.NaN; Z = double.NaN; M = double.NaN; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double M { get; set; }
        public int ID { get; set; }
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry0Dimension; } }
        public override bool IsEmpty { get { return double.IsNaN(X) || double.IsNaN(Y); } }
        public override void SetEmpty() { X = Y = Z = M = double.NaN; }
        internal override IEnumerable<PointClass> Vertices { get { if (!IsEmpty) yield return this; } }
        public void PutCoords(double x, double y) { X = x; Y = y; }
        public void QueryCoords(out double x, out double y) { x = X; y = Y; }
        public int Compare(IPoint otherPoint)
        {
            int c = X.CompareTo(otherPoint.X);
            return c != 0 ? c : Y.CompareTo(otherPoint.Y);
        }
        internal override NtsGeometry ToNts()
        {
            return IsEmpty ? (NtsGeometry)NtsConvert.Factory.CreatePoint() : NtsConvert.Factory.CreatePoint(NtsConvert.ToCoordinate(this));
        }
        internal override GeometryBase Copy() { var p = CopyCommon(new PointClass()); p.Assign(this); return p; }
        internal override void Assign(GeometryBase other)
        {
            var p = (IPoint)other;
            X = p.X; Y = p.Y; Z = p.Z; M = p.M; ID = p.ID;
        }
        internal PointClass CopyPoint() { return (PointClass)Copy(); }
        internal static PointClass From(IPoint p) { var c = new PointClass(); c.Assign((GeometryBase)p); return c; }
        internal bool SameXY(PointClass o) { return X == o.X && Y == o.Y; }
    }
}
