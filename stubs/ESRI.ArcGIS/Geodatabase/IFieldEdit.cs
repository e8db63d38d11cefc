// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFieldEdit): building a field.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("daece575-2051-39f2-c570-86e600b8a46a"), CoClass(typeof(FieldClass))]
    public interface IFieldEdit : IField
    {
        string Name_2 { set; }
        string AliasName_2 { set; }
        esriFieldType Type_2 { set; }
        int Length_2 { set; }
        int Precision_2 { set; }
        int Scale_2 { set; }
        bool IsNullable_2 { set; }
        bool Editable_2 { set; }
        bool Required_2 { set; }
        object DefaultValue_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
        IDomain Domain_2 { set; }
    }
}
