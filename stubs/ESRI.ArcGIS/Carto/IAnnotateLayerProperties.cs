// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IAnnotateLayerProperties): one annotation (label) class of
// a layer: the features it labels and the scale range it is shown in.
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerProperties
    {
        string Class { get; set; }
        string WhereClause { get; set; }
        bool DisplayAnnotation { get; set; }
        double AnnotationMaximumScale { get; set; }
        double AnnotationMinimumScale { get; set; }
    }
}
