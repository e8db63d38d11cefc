// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPolycurve): a curve of several parts.
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolycurve : ICurve
    {
        void Densify(double maxSegmentLength, double maxDeviation);
        void Generalize(double maxAllowableOffset);
        void Smooth(double maxAllowableOffset);
    }
}
