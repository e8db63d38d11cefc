// Stand-in for DevExpress WinForms (DevExpress.XtraTab.TabPageChangedEventHandler).
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
