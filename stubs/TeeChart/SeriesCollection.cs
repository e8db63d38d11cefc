// Stand-in for Steema TeeChart (Steema.TeeChart.SeriesCollection): the chart's series; adding or clearing repaints the chart.
using System.Collections.ObjectModel;
namespace Steema.TeeChart
{
    public class SeriesCollection : Collection<Styles.Series>
    {
        internal TChart Owner;
        protected override void InsertItem(int index, Styles.Series item) { base.InsertItem(index, item); item.Chart = Owner; Owner?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); Owner?.Invalidate(); }
    }
}
