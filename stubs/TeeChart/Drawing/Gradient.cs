// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.Gradient): the gradient settings of a shape, kept only.
using System.Drawing.Drawing2D;
namespace Steema.TeeChart.Drawing
{
    public class Gradient
    {
        public LinearGradientMode Direction { get; set; }
        public WrapMode WrapMode { get; set; }
    }
}
