// Stand-in for Steema TeeChart (Steema.TeeChart.Axes): the chart's axes.
namespace Steema.TeeChart
{
    public class Axes
    {
        public Axis Bottom { get; } = new Axis();
        public Axis Left { get; } = new Axis();
        public Axis Right { get; } = new Axis();
        public Axis Top { get; } = new Axis();
        public Axis Depth { get; } = new Axis();
        public Axis DepthTop { get; } = new Axis();
    }
}
