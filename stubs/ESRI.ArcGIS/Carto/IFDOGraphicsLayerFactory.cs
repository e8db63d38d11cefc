// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IFDOGraphicsLayerFactory): opens an annotation feature class as a graphics layer
// (implemented by FDOGraphicsLayerFactoryClass, in IAnnotationLayerFactory.cs).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IFDOGraphicsLayerFactory
    {
        ILayer OpenGraphicsLayer(IFeatureWorkspace pWorkspace, IFeatureDataset pFeatureDataset, string annoFeatureClassName);
    }
}
