// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFields): the fields of a table.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
        int FindFieldByAliasName(string Name);
    }
}
