// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IMultipoint): a set of points.
namespace ESRI.ArcGIS.Geometry
{
    public interface IMultipoint : IGeometry { }
}
