// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest): what part of a grid view a point lies on.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None = 0,
        ColumnButton = 1,
        Column = 2,
        RowIndicator = 3,
        RowCell = 4,
        Row = 5,
        EmptyRow = 6,
        HScrollBar = 7,
        VScrollBar = 8
    }
}
