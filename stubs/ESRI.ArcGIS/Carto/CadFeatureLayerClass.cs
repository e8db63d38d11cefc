// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.CadFeatureLayerClass): a feature layer of one feature class of a CAD drawing; shows
// and searches its features as a feature layer does.
namespace ESRI.ArcGIS.Carto
{
    public class CadFeatureLayerClass : FeatureLayerClass
    {
    }
}
