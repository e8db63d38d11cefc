// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass): makes coordinate systems by code.
namespace ESRI.ArcGIS.Geometry
{
    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory
    {
        public ISpatialReference CreateProjectedCoordinateSystem(int pcsType) { return new SpatialReferenceClass("PCS " + pcsType, pcsType, true); }
        public ISpatialReference CreateGeographicCoordinateSystem(int gcsType) { return new SpatialReferenceClass("GCS " + gcsType, gcsType, false); }
    }
}
