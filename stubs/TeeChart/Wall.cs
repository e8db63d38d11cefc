// Stand-in for Steema TeeChart (Steema.TeeChart.Wall): one wall of the chart's frame, kept only.
namespace Steema.TeeChart
{
    public class Wall : Drawing.TextShape
    {
    }
}
