// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ISpatialReferenceFactory2): makes coordinate systems by
// code, a geographic one typed as such.
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceFactory2 : ISpatialReferenceFactory
    {
        new IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType);
    }
}
