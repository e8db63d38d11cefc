// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IGeometryDefEdit): building a geometry definition.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("969f79a6-a330-2205-423b-db6e6ee88303"), CoClass(typeof(GeometryDefClass))]
    public interface IGeometryDefEdit : IGeometryDef
    {
        esriGeometryType GeometryType_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
        bool HasZ_2 { set; }
        bool HasM_2 { set; }
        int GridCount_2 { set; }
        int AvgNumPoints_2 { set; }
        void set_GridSize(int Index, double size);
    }
}
