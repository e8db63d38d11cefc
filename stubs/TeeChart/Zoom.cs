// Stand-in for Steema TeeChart (Steema.TeeChart.Zoom): zoom settings, kept only (the plain chart does not zoom).
using System.Windows.Forms;
namespace Steema.TeeChart
{
    public class Zoom
    {
        public Drawing.ChartBrush Brush { get; } = new Drawing.ChartBrush();
        public Drawing.ChartPen Pen { get; } = new Drawing.ChartPen();
        public ZoomDirections Direction { get; set; }
        public Keys KeyShift { get; set; }
        public MouseButtons MouseButton { get; set; }
    }
}
