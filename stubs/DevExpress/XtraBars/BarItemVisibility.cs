// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarItemVisibility): when an item's links show.
namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always = 0,
        Never = 1,
        OnlyInCustomizing = 2,
        OnlyInRuntime = 3
    }
}
