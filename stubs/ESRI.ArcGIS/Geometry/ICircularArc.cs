// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ICircularArc): a circular arc segment: its centre, radius, angles (radians) and direction.
namespace ESRI.ArcGIS.Geometry
{
    public interface ICircularArc : ISegment
    {
        IPoint CenterPoint { get; }
        double Radius { get; }
        double CentralAngle { get; }
        double FromAngle { get; }
        double ToAngle { get; }
        bool IsCounterClockwise { get; }
    }
}
