// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.CoverageAnnotationLayer / CoverageAnnotationLayerClass): a layer of a coverage
// annotation feature class; the stand-in shows and searches its features as a feature layer does.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("9d1f0a52-3c7e-4b61-a8e2-5f03b7c4d912"), CoClass(typeof(CoverageAnnotationLayerClass))]
    public interface CoverageAnnotationLayer : IFeatureLayer
    {
    }

    public class CoverageAnnotationLayerClass : FeatureLayerClass, CoverageAnnotationLayer
    {
    }
}
