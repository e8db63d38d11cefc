// Stand-in for Steema TeeChart (Steema.TeeChart.Styles.Bar): a bar series; the chart draws one bar per row.
namespace Steema.TeeChart.Styles
{
    public class Bar : Series
    {
    }
}
