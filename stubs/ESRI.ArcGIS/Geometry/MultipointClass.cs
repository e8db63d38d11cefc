// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.MultipointClass): a set of points.
using System;
using System.Collections.Generic;
using System.Linq;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class MultipointClass : GeometryBase, IMultipoint, IPointCollection
    {
        internal readonly List<PointClass> Points = new List<PointClass>();
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryMultipoint; } }
        public override esriGeometryDimension Dimension { get { return esriGeometryDimension.esriGeometry0Dimension; } }
        public override void SetEmpty() { Points.Clear(); }
        internal override IEnumerable<PointClass> Vertices { get { return Points; } }
        internal override NtsGeometry ToNts() { return NtsConvert.Factory.CreateMultiPoint(Points.Select(p => NtsConvert.Factory.CreatePoint(NtsConvert.ToCoordinate(p))).ToArray()); }
        internal override GeometryBase Copy() { var g = CopyCommon(new MultipointClass()); g.Assign(this); return g; }
        internal override void Assign(GeometryBase other) { var src = other.Vertices.Select(p => p.CopyPoint()).ToList(); Points.Clear(); Points.AddRange(src); }
        public int PointCount { get { return Points.Count; } }
        public IPoint get_Point(int i) { var p = Points[i].CopyPoint(); p.SpatialReference = SpatialReference; return p; }
        public void UpdatePoint(int i, IPoint p) { Points[i] = PointClass.From(p); }
        public void QueryPoint(int i, IPoint p) { ((GeometryBase)p).Assign(Points[i]); }
        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            var p = PointClass.From(inPoint);
            if (before is int) Points.Insert((int)before, p); else if (after is int) Points.Insert((int)after + 1, p); else Points.Add(p);
        }
        // Adds points given as the first of an array of Count; a managed reference holds one point, so Count is 1.
        public void AddPoints(int Count, ref IPoint newPoints)
        {
            if (Count != 1) throw new ArgumentException("Only one point can be passed by reference.", "Count");
            object missing = Type.Missing;
            AddPoint(newPoints, ref missing, ref missing);
        }
        public void AddPointCollection(IPointCollection newPoints) { for (int i = 0; i < newPoints.PointCount; i++) Points.Add(PointClass.From(newPoints.get_Point(i))); }
        public void RemovePoints(int index, int count) { Points.RemoveRange(index, count); }
        public void SetPointCollection(IPointCollection newPoints) { Points.Clear(); AddPointCollection(newPoints); }
    }
}
