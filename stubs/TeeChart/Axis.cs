// Stand-in for Steema TeeChart (Steema.TeeChart.Axis): one axis's pens, labels and title, kept only.
using System.Drawing.Drawing2D;
namespace Steema.TeeChart
{
    public class Axis
    {
        public Drawing.ChartPen AxisPen { get; } = new Drawing.ChartPen();
        public Drawing.ChartPen Grid { get; } = new Drawing.ChartPen();
        public Drawing.ChartPen MinorGrid { get; } = new Drawing.ChartPen();
        public Drawing.ChartPen MinorTicks { get; } = new Drawing.ChartPen();
        public Drawing.ChartPen Ticks { get; } = new Drawing.ChartPen();
        public Drawing.ChartPen TicksInner { get; } = new Drawing.ChartPen();
        public AxisLabels Labels { get; } = new AxisLabels();
        public PositionUnits PositionUnits { get; set; }
        public Title Title { get; } = new Title();
    }
}
