// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.ChartFont): a text's fill and shadow, kept only.
namespace Steema.TeeChart.Drawing
{
    public class ChartFont
    {
        public ChartBrush Brush { get; } = new ChartBrush();
        public Shadow Shadow { get; } = new Shadow();
    }
}
