// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IConstructCircularArc): constructing a circular arc (no member is called).
namespace ESRI.ArcGIS.Geometry
{
    public interface IConstructCircularArc
    {
    }
}
