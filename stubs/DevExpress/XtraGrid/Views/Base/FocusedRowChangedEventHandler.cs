// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler): handler of ColumnView.FocusedRowChanged.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
