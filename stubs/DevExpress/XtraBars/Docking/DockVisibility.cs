// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Docking.DockVisibility): shown, hidden, or shown only when hovered.
namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible = 0,
        Hidden = 1,
        AutoHide = 2
    }
}
