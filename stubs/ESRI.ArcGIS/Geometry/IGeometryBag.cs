// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IGeometryBag): a bag of geometries.
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometryBag : IGeometry { }
}
