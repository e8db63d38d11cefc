// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ITopologicalOperator): overlays and buffers (through NetTopologySuite).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITopologicalOperator
    {
        bool IsKnownSimple { get; }
        bool IsSimple { get; }
        void Simplify();
        IGeometry Boundary { get; }
        IGeometry Buffer(double distance);
        void Clip(IEnvelope clipperEnvelope);
        void QueryClipped(IEnvelope clipperEnvelope, IGeometry clippedGeometry);
        IGeometry ConvexHull();
        void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom);
        IGeometry Difference(IGeometry other);
        IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
        IGeometry SymmetricDifference(IGeometry other);
        IGeometry Union(IGeometry other);
        void ConstructUnion(IEnumGeometry geometries);
    }
}
