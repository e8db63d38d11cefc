// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IEllipticArc): an elliptic arc segment: its centre, axes and rotation.
namespace ESRI.ArcGIS.Geometry
{
    public interface IEllipticArc : ISegment
    {
        IPoint CenterPoint { get; }
        double Rotation { get; }
        void GetAxes(ref double semiMajor, ref double semiMinor, ref double minorMajorRatio);
        void PutCoords(bool ellipseStd, IPoint CenterPoint, IPoint FromPoint, IPoint ToPoint, double rotationAngle, double minorMajorRatio, esriArcOrientation orientation);
        void PutCoordsByAngle(bool ellipseStd, IPoint CenterPoint, double FromAngle, double CentralAngle, double rotationAngle, double semiMajor, double minorMajorRatio);
    }
}
