// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.PathClass): a part of a polyline.
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geometry
{
    public class PathClass : PartGeometry, IPath
    {
        public override esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPath; } }
        internal override esriGeometryType OwnKind { get { return esriGeometryType.esriGeometryPolyline; } }
        internal override NtsGeometry ToNts()
        {
            return Points.Count < 2 ? (NtsGeometry)NtsConvert.Factory.CreateLineString() : NtsConvert.Factory.CreateLineString(NtsConvert.Coordinates(Points, false));
        }
        internal override GeometryBase Copy() { var g = CopyCommon(new PathClass()); g.Assign(this); return g; }
        internal override GeometryBase NewEmpty() { return new PathClass(); }
        /// <summary>Smooths the path in place, as a polyline smooths each of its parts.</summary>
        public void Smooth(double maxAllowableOffset) { var owner = new PolylineClass(); owner.PartList.Add(this); owner.Smooth(maxAllowableOffset); }
    }
}
