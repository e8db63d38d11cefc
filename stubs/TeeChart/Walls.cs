// Stand-in for Steema TeeChart (Steema.TeeChart.Walls): the four walls of the chart's frame.
namespace Steema.TeeChart
{
    public class Walls
    {
        public Wall Back { get; } = new Wall();
        public Wall Bottom { get; } = new Wall();
        public Wall Left { get; } = new Wall();
        public Wall Right { get; } = new Wall();
    }
}
