// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IObjectClass): a table of objects.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IObjectClass : IClass
    {
        int ObjectClassID { get; }
        string AliasName { get; }
        IEnumRelationshipClass get_RelationshipClasses(esriRelRole role);
    }
}
