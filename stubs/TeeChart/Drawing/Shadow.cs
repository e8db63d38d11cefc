// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.Shadow): a shape's shadow fill, kept only.
namespace Steema.TeeChart.Drawing
{
    public class Shadow
    {
        public ChartBrush Brush { get; } = new ChartBrush();
    }
}
