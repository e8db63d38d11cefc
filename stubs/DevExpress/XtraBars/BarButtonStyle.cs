// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarButtonStyle): plain, check (stays down) or drop-down button.
namespace DevExpress.XtraBars
{
    public enum BarButtonStyle
    {
        Default = 0,
        Check = 1,
        DropDown = 2,
        CheckDropDown = 3
    }
}
