// Stand-in for Steema TeeChart (Steema.TeeChart.PrintMarginUnits): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum PrintMarginUnits { Percent, Cm, Inch }
}
