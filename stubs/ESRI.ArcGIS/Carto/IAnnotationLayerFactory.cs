// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IAnnotationLayerFactory / FDOGraphicsLayerFactoryClass):
// opens an annotation feature class of a workspace as an annotation layer.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotationLayerFactory
    {
        IAnnotationLayer OpenAnnotationLayer(IFeatureWorkspace pWorkspace, IFeatureDataset pFeatureDataset, string annoFeatureClassName);
    }

    public class FDOGraphicsLayerFactoryClass : IAnnotationLayerFactory, IFDOGraphicsLayerFactory
    {
        public IAnnotationLayer OpenAnnotationLayer(IFeatureWorkspace pWorkspace, IFeatureDataset pFeatureDataset, string annoFeatureClassName)
        {
            FDOGraphicsLayerClass layer = new FDOGraphicsLayerClass();
            layer.FeatureClass = pWorkspace.OpenFeatureClass(annoFeatureClassName);
            return layer;
        }

        public ILayer OpenGraphicsLayer(IFeatureWorkspace pWorkspace, IFeatureDataset pFeatureDataset, string annoFeatureClassName)
        {
            return (ILayer)OpenAnnotationLayer(pWorkspace, pFeatureDataset, annoFeatureClassName);
        }
    }
}
