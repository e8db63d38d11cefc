// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ITableDefinition): a layer's or table's definition query:
// the where clause that limits which rows it shows and searches.
namespace ESRI.ArcGIS.Carto
{
    public interface ITableDefinition
    {
        string DefinitionExpression { get; set; }
    }
}
