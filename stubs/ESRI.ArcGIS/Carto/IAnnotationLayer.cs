// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IAnnotationLayer): a layer showing an annotation feature
// class (callers only test for it, to pass such layers by).
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotationLayer
    {
    }
}
