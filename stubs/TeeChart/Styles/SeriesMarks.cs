// Stand-in for Steema TeeChart (Steema.TeeChart.Styles.SeriesMarks): what is written above each bar.
namespace Steema.TeeChart.Styles
{
    public class SeriesMarks
    {
        public MarksStyles Style { get; set; }
    }
}
