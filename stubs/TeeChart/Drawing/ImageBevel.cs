// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.ImageBevel): the frame of a shape's image, kept only.
namespace Steema.TeeChart.Drawing
{
    public class ImageBevel
    {
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartPen Pen { get; } = new ChartPen();
    }
}
