// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IGeometryDef): the geometry kind of a shape field.
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
        bool HasZ { get; }
        bool HasM { get; }
        int GridCount { get; }
        double get_GridSize(int Index);
    }
}
