// Stand-in for Steema TeeChart (Steema.TeeChart.Printer): print margin units, kept only.
namespace Steema.TeeChart
{
    public class Printer
    {
        public PrintMarginUnits MarginUnits { get; set; }
    }
}
