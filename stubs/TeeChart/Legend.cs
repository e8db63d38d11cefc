// Stand-in for Steema TeeChart (Steema.TeeChart.Legend): the legend; the chart draws one colour box and title per series.
namespace Steema.TeeChart
{
    public class Legend : Drawing.TextShape
    {
        public LegendAlignments Alignment { get; set; }
        public bool CheckBoxes { get; set; }
        public Drawing.ChartPen DividingLines { get; } = new Drawing.ChartPen();
        public LegendStyles LegendStyle { get; set; }
        public LegendSymbol Symbol { get; } = new LegendSymbol();
        public LegendTextStyles TextStyle { get; set; }
    }
}
