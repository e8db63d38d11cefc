// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarLinkEventArgs): the arguments of a navigation bar link click.
using System;

namespace DevExpress.XtraNavBar
{
    public class NavBarLinkEventArgs : EventArgs
    {
    }
}
