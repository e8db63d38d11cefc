// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.LineClass): a straight line segment.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geometry
{
    public class LineClass : SegmentGeometry, ILine
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryLine; } }
        internal override List<PointClass> Densified() { return Points.Select(p => p.CopyPoint()).ToList(); }
        internal override IList<List<PointClass>> PartPoints { get { return new List<List<PointClass>> { Points }; } }
        public double Angle { get { return Points.Count < 2 ? 0 : Math.Atan2(Points[1].Y - Points[0].Y, Points[1].X - Points[0].X); } }
        public void PutCoords(IPoint from, IPoint to) { Points.Clear(); Points.Add(PointClass.From(from)); Points.Add(PointClass.From(to)); }
        public void QueryCoords(IPoint from, IPoint to) { QueryFromPoint(from); QueryToPoint(to); }
        internal override GeometryBase Copy() { var g = CopyCommon(new LineClass()); g.Assign(this); return g; }
    }
}
