// Stand-in for Steema TeeChart (Steema.TeeChart.Chart): the chart model behind a TChart, handed to the exporters.
namespace Steema.TeeChart
{
    public class Chart
    {
        internal readonly TChart Control;
        internal Chart(TChart control) { Control = control; }
    }
}
