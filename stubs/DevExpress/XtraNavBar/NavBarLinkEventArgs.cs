// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarLinkEventArgs): the arguments of a navigation bar link click.
using System;

namespace DevExpress.XtraNavBar
{
    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs()
        {
        }

        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        /// <summary>The clicked link (its Item is the navigation item).</summary>
        public NavBarItemLink Link { get; private set; }
    }
}
