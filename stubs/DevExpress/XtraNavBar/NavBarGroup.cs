// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarGroup): a captioned group of item links in a navigation bar; when Expanded its links show.
using System;

namespace DevExpress.XtraNavBar
{
    public class NavBarGroup
    {
        private readonly NavBarItemLinkCollection itemLinks = new NavBarItemLinkCollection();
        private bool expanded;

        public NavBarGroup()
        {
            itemLinks.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public NavBarGroup(string caption) : this()
        {
            Caption = caption;
        }

        internal event EventHandler Changed;

        public string Caption { get; set; }
        public NavBarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}
