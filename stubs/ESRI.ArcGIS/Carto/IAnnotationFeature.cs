// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IAnnotationFeature): the text element an annotation feature carries.
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotationFeature
    {
        IElement Annotation { get; set; }
    }
}
