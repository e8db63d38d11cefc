// Stand-in for Steema TeeChart (Steema.TeeChart.TeePanel): the chart's background panel settings, kept only.
namespace Steema.TeeChart
{
    public class TeePanel : Drawing.TextShape
    {
        public PanelMarginUnits MarginUnits { get; set; }
    }
}
