// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ICurve): a one-dimensional geometry with ends and length.
namespace ESRI.ArcGIS.Geometry
{
    public interface ICurve : IGeometry
    {
        double Length { get; }
        IPoint FromPoint { get; set; }
        IPoint ToPoint { get; set; }
        void QueryFromPoint(IPoint from);
        void QueryToPoint(IPoint to);
        bool IsClosed { get; }
        void ReverseOrientation();
        void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint);
        void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint, ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide);
        void GetSubcurve(double fromDistance, double toDistance, bool asRatio, out ICurve outSubcurve);
        void QueryNormal(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, double length, ILine normal);
        void QueryTangent(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, double length, ILine tangent);
    }
}
