// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFieldsEdit): building a field list.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("f83228f8-79ac-8579-4d51-2a4e0561bd72"), CoClass(typeof(FieldsClass))]
    public interface IFieldsEdit : IFields
    {
        void AddField(IField Field);
        void set_Field(int Index, IField Field);
        int FieldCount_2 { set; }
        void DeleteField(IField Field);
        void DeleteAllFields();
    }
}
