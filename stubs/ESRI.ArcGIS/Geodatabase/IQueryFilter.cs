// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IQueryFilter): which rows a search takes.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("12102e8e-76e5-628c-a7a8-e09e36e2f33f"), CoClass(typeof(QueryFilterClass))]
    public interface IQueryFilter
    {
        string WhereClause { get; set; }
        string SubFields { get; set; }
        void AddField(string subField);
        ISpatialReference get_OutputSpatialReference(string FieldName);
        void set_OutputSpatialReference(string FieldName, ISpatialReference OutputSpatialReference);
    }
}
