// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IScaleText): a scale text map surround, drawn with a text symbol.
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface IScaleText
    {
        ITextSymbol Symbol { get; set; }
    }
}
