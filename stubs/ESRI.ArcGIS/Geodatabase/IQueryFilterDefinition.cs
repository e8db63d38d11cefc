// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IQueryFilterDefinition): order of a search (ORDER BY postfix).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IQueryFilterDefinition
    {
        string PostfixClause { get; set; }
    }
}
