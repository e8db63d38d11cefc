// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IClassSchemaEdit): changing a class's schema names.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IClassSchemaEdit
    {
        void AlterAliasName(string aliasName);
    }
}
