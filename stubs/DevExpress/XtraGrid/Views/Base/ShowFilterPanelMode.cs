// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode): when a grid view shows its filter panel.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default = 0,
        ShowAlways = 1,
        Never = 2
    }
}
