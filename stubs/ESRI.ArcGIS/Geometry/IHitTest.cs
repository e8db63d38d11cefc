// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IHitTest): finding the vertex, boundary point, midpoint, end point or
// centroid of a geometry nearest a point within a radius.
namespace ESRI.ArcGIS.Geometry
{
    public interface IHitTest
    {
        bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint, ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide);
    }
}
