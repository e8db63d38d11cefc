// Stand-in for DevExpress WinForms (DevExpress.XtraTab.TabHeaderLocation): the side of a tab control its page headers show on (same order as TabAlignment).
namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation
    {
        Top = 0,
        Bottom = 1,
        Left = 2,
        Right = 3
    }
}
