// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarItemLinkCollection): the links of a bar, ribbon group, menu or toolbar, in order; the owner redraws when it changes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : IEnumerable<BarItemLink>, IEnumerable
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        /// <summary>Raised when links are added, removed or regrouped.</summary>
        public event EventHandler CollectionChanged;

        internal void OnChanged()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The container item owning these links, if any.</summary>
        internal BarItem OwnerItem { get; set; }

        public int Count { get { return links.Count; } }

        internal bool Holds(BarItemLink link)
        {
            return links.Contains(link);
        }

        /// <summary>Lists a link without taking it from its owner (BarItem.Links).</summary>
        internal void AddShown(BarItemLink link)
        {
            links.Add(link);
        }
        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item);
            link.BeginGroup = beginGroup;
            link.Owner = this;
            links.Add(link);
            OnChanged();
            return link;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                BarItemLink link = new BarItemLink(item);
                link.Owner = this;
                links.Add(link);
            }
            OnChanged();
        }

        public void Remove(BarItemLink link)
        {
            if (links.Remove(link)) OnChanged();
        }

        public void Remove(BarItem item)
        {
            if (links.RemoveAll(l => l.Item == item) > 0) OnChanged();
        }

        public void RemoveAt(int index)
        {
            links.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            links.Clear();
            OnChanged();
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return links.GetEnumerator();
        }
    }
}
