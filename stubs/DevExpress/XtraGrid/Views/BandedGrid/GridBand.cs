// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.BandedGrid.GridBand): a header band over a banded view's columns; its caption is shown above the grid.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public int RowCount { get; set; } = 1;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }
}
