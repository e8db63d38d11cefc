// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRelationshipClass): a relationship between two classes.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRelationshipClass
    {
        IObjectClass OriginClass { get; }
        IObjectClass DestinationClass { get; }
    }
}
