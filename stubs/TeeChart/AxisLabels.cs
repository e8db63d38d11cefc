// Stand-in for Steema TeeChart (Steema.TeeChart.AxisLabels): an axis's label settings, kept only.
namespace Steema.TeeChart
{
    public class AxisLabels : Drawing.TextShape
    {
        public AxisLabelAlign Align { get; set; }
        public AxisLabelStyle Style { get; set; }
    }
}
