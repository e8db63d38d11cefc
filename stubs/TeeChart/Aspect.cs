// Stand-in for Steema TeeChart (Steema.TeeChart.Aspect): how the chart is drawn (smoothing, text hint); used when painting.
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace Steema.TeeChart
{
    public class Aspect
    {
        public SmoothingMode SmoothingMode { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
    }
}
