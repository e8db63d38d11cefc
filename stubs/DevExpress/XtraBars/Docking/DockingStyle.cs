// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Docking.DockingStyle): where a dock panel docks.
namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle
    {
        Float = 0,
        Top = 1,
        Bottom = 2,
        Left = 3,
        Right = 4,
        Fill = 5
    }
}
