// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IZ): setting the Z values of a geometry.
namespace ESRI.ArcGIS.Geometry
{
    public interface IZ
    {
        void SetConstantZ(double Z);
    }
}
