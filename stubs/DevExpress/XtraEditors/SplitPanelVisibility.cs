// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.SplitPanelVisibility): which panels of a split container show.
namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility
    {
        Both = 0,
        Panel1 = 1,
        Panel2 = 2
    }
}
