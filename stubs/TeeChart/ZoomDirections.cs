// Stand-in for Steema TeeChart (Steema.TeeChart.ZoomDirections): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum ZoomDirections { Horizontal, Vertical, Both, None }
}
