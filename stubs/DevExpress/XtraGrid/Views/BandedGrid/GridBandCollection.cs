// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection): the bands of a banded view.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandCollection : Collection<GridBand>
    {
        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands) Add(band);
        }
    }
}
