// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ILegendFormat / LegendFormatClass): the look of a legend:
// title place and symbol, patch size and gaps, kept as set.
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILegendFormat
    {
        esriRectanglePosition TitlePosition { get; set; }
        ITextSymbol TitleSymbol { get; set; }
        double DefaultPatchHeight { get; set; }
        double DefaultPatchWidth { get; set; }
        double TitleGap { get; set; }
        double HorizontalItemGap { get; set; }
        double HorizontalPatchGap { get; set; }
    }

    public class LegendFormatClass : ILegendFormat, LegendFormat
    {
        public esriRectanglePosition TitlePosition { get; set; } = esriRectanglePosition.esriTopSide;
        public ITextSymbol TitleSymbol { get; set; } = new TextSymbolClass();
        public double DefaultPatchHeight { get; set; } = 14;
        public double DefaultPatchWidth { get; set; } = 24;
        public double TitleGap { get; set; } = 4;
        public double HorizontalItemGap { get; set; } = 5;
        public double HorizontalPatchGap { get; set; } = 5;
    }
}
