// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass): makes coordinate systems by code.
namespace ESRI.ArcGIS.Geometry
{
    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory, ISpatialReferenceFactory2
    {
        public ISpatialReference CreateProjectedCoordinateSystem(int pcsType) { return new ProjectedCoordinateSystemClass(pcsType); }
        public ISpatialReference CreateGeographicCoordinateSystem(int gcsType) { return new GeographicCoordinateSystemClass(gcsType); }
        IGeographicCoordinateSystem ISpatialReferenceFactory2.CreateGeographicCoordinateSystem(int gcsType) { return new GeographicCoordinateSystemClass(gcsType); }
    }
}
