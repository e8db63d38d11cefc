// Stand-in for Steema TeeChart (Steema.TeeChart.LegendTextStyles): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum LegendTextStyles { Plain, LeftValue, RightValue, LeftPercent, RightPercent, XValue, Value, Percent, XAndValue, XAndPercent }
}
