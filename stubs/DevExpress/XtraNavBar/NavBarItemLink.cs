// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarItemLink): one showing of a navigation item in a group.
namespace DevExpress.XtraNavBar
{
    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; private set; }
    }
}
