// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ISpatialReferenceFactory): makes coordinate systems by code.
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceFactory
    {
        ISpatialReference CreateProjectedCoordinateSystem(int pcsType);
        ISpatialReference CreateGeographicCoordinateSystem(int gcsType);
    }
}
