// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumRelationshipClass): relationship classes one by one (null at the end).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumRelationshipClass
    {
        IRelationshipClass Next();
        void Reset();
    }
}
