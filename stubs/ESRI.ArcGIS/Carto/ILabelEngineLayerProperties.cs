// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILabelEngineLayerProperties / LabelEngineLayerPropertiesClass):
// an annotation class whose label text comes from an expression over the feature's fields, drawn with a
// text symbol.
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILabelEngineLayerProperties
    {
        string Expression { get; set; }
        bool IsExpressionSimple { get; set; }
        ITextSymbol Symbol { get; set; }
    }

    public class LabelEngineLayerPropertiesClass : IAnnotateLayerProperties, ILabelEngineLayerProperties
    {
        public LabelEngineLayerPropertiesClass()
        {
            Class = "Default";
            DisplayAnnotation = true;
            IsExpressionSimple = true;
            Symbol = new TextSymbolClass();
        }

        public string Class { get; set; }
        public string WhereClause { get; set; }
        public bool DisplayAnnotation { get; set; }
        public double AnnotationMaximumScale { get; set; }
        public double AnnotationMinimumScale { get; set; }
        public string Expression { get; set; }
        public bool IsExpressionSimple { get; set; }
        public ITextSymbol Symbol { get; set; }
    }
}
