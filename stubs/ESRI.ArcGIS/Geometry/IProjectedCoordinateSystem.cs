// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IProjectedCoordinateSystem / ProjectedCoordinateSystemClass):
// a projected coordinate system, kept as its name and code.
namespace ESRI.ArcGIS.Geometry
{
    public interface IProjectedCoordinateSystem : ISpatialReference
    {
    }

    public class ProjectedCoordinateSystemClass : SpatialReferenceClass, IProjectedCoordinateSystem
    {
        public ProjectedCoordinateSystemClass(int code) : base("PCS " + code, code, true) { }
    }
}
