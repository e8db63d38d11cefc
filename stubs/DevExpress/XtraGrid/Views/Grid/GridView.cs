// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.GridView): the table view of a GridControl (rows and columns of its DataGridView); its options switch editing, sorting and column moving of that grid.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private readonly GridOptionsView optionsView;
        private readonly GridOptionsBehavior optionsBehavior;
        private readonly GridOptionsCustomization optionsCustomization;
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsSelection optionsSelection;

        public GridView()
        {
            optionsView = new GridOptionsView(this);
            optionsBehavior = new GridOptionsBehavior(this);
            optionsCustomization = new GridOptionsCustomization(this);
            optionsSelection = new GridOptionsSelection(this);
        }

        public GridView(GridControl grid) : this()
        {
            GridControl = grid;
        }

        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        /// <summary>Kept for the designer: the stand-in raises it for no column change.</summary>
        public event System.EventHandler ColumnChanged;
        /// <summary>The stand-in shows rows ungrouped, so every row is already shown.</summary>
        public void ExpandAllGroups()
        {
        }
        public string GroupPanelText { get; set; } = "";
        /// <summary>Grouping and sorting as set (kept: the stand-in's grid shows rows in data source order, ungrouped).</summary>
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        public System.Collections.Generic.List<GridColumnSortInfo> SortInfo { get; } = new System.Collections.Generic.List<GridColumnSortInfo>();

        /// <summary>What lies under a point of the grid control: a row cell, a column header or nothing.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo();
            info.HitPoint = point;
            DataGridView grid = GridControl == null ? null : GridControl.Grid;
            if (grid == null) return info;
            Point p = grid.PointToClient(GridControl.PointToScreen(point));
            if (!grid.IsHandleCreated) p = new Point(point.X - grid.Left, point.Y - grid.Top);
            DataGridView.HitTestInfo hit = grid.HitTest(p.X, p.Y);
            if (hit.ColumnIndex >= 0) info.Column = grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = hit.RowIndex;
                    info.HitTest = GridHitTest.RowCell;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.RowHandle = hit.RowIndex;
                    info.HitTest = GridHitTest.RowIndicator;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnButton;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    info.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    info.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    info.HitTest = GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        /// <summary>Sizes every shown column to its content.</summary>
        public void BestFitColumns()
        {
            if (GridControl != null) GridControl.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
