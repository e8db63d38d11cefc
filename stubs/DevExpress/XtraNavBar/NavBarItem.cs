// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarItem): a navigation item (caption, image, tag) shown through its links; a click on a link raises LinkClicked.
using System.Drawing;

namespace DevExpress.XtraNavBar
{
    public class NavBarItem
    {
        public NavBarItem()
        {
        }

        public NavBarItem(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
        public Image SmallImage { get; set; }
        public object Tag { get; set; }

        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
        }
    }
}
