// Stand-in for DevExpress WinForms (DevExpress.Data.ColumnSortOrder): the sort direction of a grid column.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None = 0,
        Ascending = 1,
        Descending = 2
    }
}
