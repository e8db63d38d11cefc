// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.TextShape): the look of a chart part (title, legend, panel, wall, labels).
namespace Steema.TeeChart.Drawing
{
    public class TextShape
    {
        public bool Visible { get; set; } = true;
        public Bevel Bevel { get; } = new Bevel();
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartFont Font { get; } = new ChartFont();
        public Gradient Gradient { get; } = new Gradient();
        public ImageBevel ImageBevel { get; } = new ImageBevel();
        public ImageMode ImageMode { get; set; }
        public ChartPen Pen { get; } = new ChartPen();
        public Shadow Shadow { get; } = new Shadow();
        public TextShapeStyle ShapeStyle { get; set; }
    }
}
