// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.ChartPen): a line's colour, dash style and cap.
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Steema.TeeChart.Drawing
{
    public class ChartPen
    {
        public Color Color { get; set; } = Color.Black;
        public DashStyle Style { get; set; }
        public DashCap DashCap { get; set; }
    }
}
