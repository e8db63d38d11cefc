// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ISpatialFilter): which rows a search takes, by place.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("e023251f-c023-8a45-86d5-9c2821ec582e"), CoClass(typeof(SpatialFilterClass))]
    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        string GeometryField { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
        string SpatialRelDescription { get; set; }
        esriSearchOrder SearchOrder { get; set; }
    }
}
