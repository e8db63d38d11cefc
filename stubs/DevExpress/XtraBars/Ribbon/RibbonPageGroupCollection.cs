// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPageGroupCollection): the groups of a ribbon page, looked up by index or Text.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroupCollection : IEnumerable<RibbonPageGroup>, IEnumerable
    {
        private readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public int Count { get { return groups.Count; } }
        public RibbonPageGroup this[int index] { get { return groups[index]; } }
        public RibbonPageGroup this[string text] { get { return groups.Find(g => g.Text == text); } }

        private void Changed()
        {
            page.ShowGroups();
            if (page.Ribbon != null) foreach (RibbonPageGroup g in groups) page.Ribbon.AddLinkedItems(g.ItemLinks);
        }

        public void Add(RibbonPageGroup group)
        {
            groups.Add(group);
            Changed();
        }

        public void AddRange(RibbonPageGroup[] newGroups)
        {
            groups.AddRange(newGroups);
            Changed();
        }

        public void Remove(RibbonPageGroup group)
        {
            groups.Remove(group);
            Changed();
        }

        public void Clear()
        {
            groups.Clear();
            Changed();
        }

        public IEnumerator<RibbonPageGroup> GetEnumerator()
        {
            return groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return groups.GetEnumerator();
        }
    }
}
