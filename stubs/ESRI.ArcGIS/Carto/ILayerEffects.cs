// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILayerEffects): a layer's display effects; here its
// transparency in percent (0 opaque .. 100 invisible), which FeatureLayerClass applies when it draws.
namespace ESRI.ArcGIS.Carto
{
    public interface ILayerEffects
    {
        bool SupportsTransparency { get; }
        short Transparency { get; set; }
    }
}
