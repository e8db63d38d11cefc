// Stand-in for Steema TeeChart (Steema.TeeChart.ScrollModes): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum ScrollModes { None, Horizontal, Vertical, Both }
}
