// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.ChartBrush): a shape's fill colour and pattern.
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Steema.TeeChart.Drawing
{
    public class ChartBrush
    {
        public Color Color { get; set; } = Color.White;
        public HatchStyle Style { get; set; }
        public Gradient Gradient { get; } = new Gradient();
    }
}
