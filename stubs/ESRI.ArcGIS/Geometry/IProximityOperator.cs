// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IProximityOperator): distances and nearest points (through NetTopologySuite).
namespace ESRI.ArcGIS.Geometry
{
    public interface IProximityOperator
    {
        double ReturnDistance(IGeometry other);
        IPoint ReturnNearestPoint(IPoint p, esriSegmentExtension extension);
        void QueryNearestPoint(IPoint p, esriSegmentExtension extension, IPoint nearest);
    }
}
