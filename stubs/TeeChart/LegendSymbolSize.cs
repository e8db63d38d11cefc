// Stand-in for Steema TeeChart (Steema.TeeChart.LegendSymbolSize): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum LegendSymbolSize { Percentage, Pixels }
}
