// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler): handler of ColumnView.CellValueChanged.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
