// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarDockStyle): where a bar docks on its form.
namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4,
        Standalone = 5
    }
}
