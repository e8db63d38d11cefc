// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IPolygon3): polygon, version 3.
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon3 : IPolygon2 { }
}
