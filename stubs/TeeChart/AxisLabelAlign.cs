// Stand-in for Steema TeeChart (Steema.TeeChart.AxisLabelAlign): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum AxisLabelAlign { Default, Opposite }
}
