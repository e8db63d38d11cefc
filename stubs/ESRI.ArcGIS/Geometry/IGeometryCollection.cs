// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IGeometryCollection): the parts of a geometry.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geometry
{
    [ComImport, Guid("b1f3b0c4-2a77-4c49-8a0e-6ad1a1f7f309")]
    public interface IGeometryCollection
    {
        int GeometryCount { get; }
        IGeometry get_Geometry(int index);
        void AddGeometry(IGeometry inGeometry, [Optional] ref object before, [Optional] ref object after);
        void AddGeometryCollection(IGeometryCollection newGeometries);
        void RemoveGeometries(int index, int count);
        void GeometriesChanged();
    }
}
