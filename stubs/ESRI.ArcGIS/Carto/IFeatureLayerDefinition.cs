// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFeatureLayerDefinition): a feature layer's definition query.
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayerDefinition
    {
        string DefinitionExpression { get; set; }
    }
}
