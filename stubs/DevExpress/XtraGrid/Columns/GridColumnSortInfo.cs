// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Columns.GridColumnSortInfo): a column and the direction it is sorted in.
namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }
}
