// Stand-in for Steema TeeChart (Steema.TeeChart.LegendSymbol): the legend's colour boxes, kept only.
namespace Steema.TeeChart
{
    public class LegendSymbol
    {
        public Drawing.ChartPen Pen { get; } = new Drawing.ChartPen();
        public LegendSymbolPosition Position { get; set; }
        public LegendSymbolSize WidthUnits { get; set; }
    }
}
