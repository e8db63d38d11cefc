// Stand-in for Steema TeeChart (Steema.TeeChart.AxisLabelStyle): a setting the designer sets; the plain chart keeps it only.
namespace Steema.TeeChart
{
    public enum AxisLabelStyle { Auto, None, Value, Mark, Text }
}
