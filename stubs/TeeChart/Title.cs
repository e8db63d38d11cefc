// Stand-in for Steema TeeChart (Steema.TeeChart.Title): a header/footer text; the chart draws Lines at the top.
using System.Drawing;
namespace Steema.TeeChart
{
    public class Title : Drawing.TextShape
    {
        public StringAlignment Alignment { get; set; }
        public string[] Lines { get; set; } = new string[0];
    }
}
