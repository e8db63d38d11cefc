// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IZAware): whether a geometry carries Z values.
namespace ESRI.ArcGIS.Geometry
{
    public interface IZAware
    {
        bool ZAware { get; set; }
        bool ZSimple { get; }
        void DropZs();
    }
}
