// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IEnumGeometry): geometries one by one (null at the end).
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnumGeometry
    {
        int Count { get; }
        IGeometry Next();
        void Reset();
    }
}
