// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarItemLinkCollection): the links of a navigation group, in order.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Links can only be added in this stub, unlike the DevExpress collection, which also removes
    /// and clears them.
    /// </summary>
    public class NavBarItemLinkCollection : IEnumerable<NavBarItemLink>
    {
        private readonly List<NavBarItemLink> links = new List<NavBarItemLink>();

        internal event EventHandler Changed;

        public int Count { get { return links.Count; } }
        public NavBarItemLink this[int index] { get { return links[index]; } }

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item);
            links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        public IEnumerator<NavBarItemLink> GetEnumerator()
        {
            return links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return links.GetEnumerator();
        }
    }
}
