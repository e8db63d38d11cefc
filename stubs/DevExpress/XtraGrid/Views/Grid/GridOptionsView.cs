// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.GridOptionsView): display switches of a grid view (ColumnAutoWidth sizes the columns; the rest is kept as set: the stand-in shows no group panel).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        private readonly GridView view;
        private bool columnAutoWidth = true;

        internal GridOptionsView(GridView view)
        {
            this.view = view;
        }

        /// <summary>Whether the columns share the grid's width.</summary>
        public bool ColumnAutoWidth
        {
            get { return columnAutoWidth; }
            set { columnAutoWidth = value; if (view.GridControl != null) view.GridControl.BuildColumns(); }
        }

        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }
}
