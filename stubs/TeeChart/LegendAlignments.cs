// Stand-in for Steema TeeChart (Steema.TeeChart.LegendAlignments): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum LegendAlignments { Left, Right, Top, Bottom }
}
