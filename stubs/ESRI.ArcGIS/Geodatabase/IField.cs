// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IField): a field of a table.
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        int Length { get; }
        int Precision { get; }
        int Scale { get; }
        bool IsNullable { get; }
        bool Editable { get; }
        bool Required { get; }
        object DefaultValue { get; }
        IGeometryDef GeometryDef { get; }
        IDomain Domain { get; }
    }
}
