// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarItems): the items a bar manager or ribbon owns, looked up by index or by Name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class BarItems : IEnumerable<BarItem>, IEnumerable
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private readonly Action<BarItem> onAdd;

        internal BarItems(Action<BarItem> onAdd)
        {
            this.onAdd = onAdd;
        }

        public int Count { get { return items.Count; } }
        public BarItem this[int index] { get { return items[index]; } }

        /// <summary>The first item of that Name, or null.</summary>
        public BarItem this[string name]
        {
            get { return items.Find(i => i.Name == name); }
        }

        public void Add(BarItem item)
        {
            if (items.Contains(item)) return;
            items.Add(item);
            onAdd?.Invoke(item);
        }

        public void AddRange(BarItem[] newItems)
        {
            foreach (BarItem item in newItems) Add(item);
        }

        public void Remove(BarItem item)
        {
            items.Remove(item);
        }

        public bool Contains(BarItem item)
        {
            return items.Contains(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<BarItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
