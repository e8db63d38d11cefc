// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarLinkEventHandler): the handler of a navigation link click.
namespace DevExpress.XtraNavBar
{
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
}
