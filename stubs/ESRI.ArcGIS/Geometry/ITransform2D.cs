// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ITransform2D): moving, rotating and scaling a geometry.
namespace ESRI.ArcGIS.Geometry
{
    public interface ITransform2D
    {
        void Move(double dx, double dy);
        void Rotate(IPoint origin, double rotationAngle);
        void Scale(IPoint origin, double sx, double sy);
    }
}
