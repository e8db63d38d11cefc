// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.ITransformation): a transformation of coordinates.
namespace ESRI.ArcGIS.Geometry
{
    public interface ITransformation
    {
    }
}
