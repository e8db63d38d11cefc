// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IGeographicCoordinateSystem / GeographicCoordinateSystemClass):
// a geographic (longitude/latitude) coordinate system, kept as its name and code.
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeographicCoordinateSystem : ISpatialReference
    {
    }

    public class GeographicCoordinateSystemClass : SpatialReferenceClass, IGeographicCoordinateSystem
    {
        public GeographicCoordinateSystemClass(int code) : base("GCS " + code, code, false) { }
    }
}
