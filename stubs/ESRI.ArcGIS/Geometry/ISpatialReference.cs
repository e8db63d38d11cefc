// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ISpatialReference): a coordinate system, kept as its name and code.
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference
    {
        string Name { get; }
        int FactoryCode { get; }
    }
}
