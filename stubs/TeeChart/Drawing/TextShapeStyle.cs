// Stand-in for Steema TeeChart (Steema.TeeChart.Drawing.TextShapeStyle): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart.Drawing
{
    public enum TextShapeStyle { Rectangle, RoundRectangle }
}
