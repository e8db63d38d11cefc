// Stand-in for Steema TeeChart (Steema.TeeChart.LegendStyles): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum LegendStyles { Auto, Series, Values, LastValues }
}
