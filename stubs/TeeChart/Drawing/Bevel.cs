// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.Bevel): a shape's bevel style, kept only.
namespace Steema.TeeChart.Drawing
{
    public class Bevel
    {
        public BevelStyles Inner { get; set; }
    }
}
