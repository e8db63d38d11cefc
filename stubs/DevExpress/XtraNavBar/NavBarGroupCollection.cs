// Stand-in for DevExpress WinForms (DevExpress.XtraNavBar.NavBarGroupCollection): the groups of a navigation bar, in order.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Groups can only be added in this stub, unlike the DevExpress collection, which can also
    /// remove and clear them.
    /// </summary>
    public class NavBarGroupCollection : IEnumerable<NavBarGroup>
    {
        private readonly List<NavBarGroup> groups = new List<NavBarGroup>();

        internal event EventHandler Changed;

        public int Count { get { return groups.Count; } }
        public NavBarGroup this[int index] { get { return groups[index]; } }

        public NavBarGroup Add(NavBarGroup group)
        {
            groups.Add(group);
            group.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
            return group;
        }

        public void AddRange(NavBarGroup[] newGroups)
        {
            foreach (NavBarGroup g in newGroups) Add(g);
        }

        public IEnumerator<NavBarGroup> GetEnumerator()
        {
            return groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return groups.GetEnumerator();
        }
    }
}
