// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.BandedGrid.BandedGridView): a grid view with header bands; rows and columns as a GridView.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
        }

        public BandedGridView(GridControl grid) : base(grid)
        {
        }

        public GridBandCollection Bands { get; } = new GridBandCollection();
    }
}
