// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IBezierCurveGEN): a cubic Bezier segment given by its
// four control points.
namespace ESRI.ArcGIS.Geometry
{
    public interface IBezierCurveGEN : ISegment
    {
        void PutCoords(ref IPoint[] ControlPoints);
    }
}
