// Stand-in for Steema TeeChart (Steema.TeeChart.LegendSymbolPosition): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum LegendSymbolPosition { Left, Right }
}
