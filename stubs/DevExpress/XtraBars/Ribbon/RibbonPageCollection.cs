// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Ribbon.RibbonPageCollection): the pages of a RibbonControl, looked up by index or Text.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCollection : IEnumerable<RibbonPage>, IEnumerable
    {
        private readonly List<RibbonPage> pages = new List<RibbonPage>();
        private readonly RibbonControl ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        private void ShowPages()
        {
            if (ribbon != null) ribbon.ShowPages();
        }

        public int Count { get { return pages.Count; } }
        public RibbonPage this[int index] { get { return pages[index]; } }
        public RibbonPage this[string text] { get { return pages.Find(p => p.Text == text); } }

        public void Add(RibbonPage page)
        {
            pages.Add(page);
            ShowPages();
        }

        public void AddRange(RibbonPage[] newPages)
        {
            pages.AddRange(newPages);
            ShowPages();
        }

        public void Insert(int index, RibbonPage page)
        {
            pages.Insert(index, page);
            ShowPages();
        }

        public void Remove(RibbonPage page)
        {
            pages.Remove(page);
            ShowPages();
        }

        public void Clear()
        {
            pages.Clear();
            ShowPages();
        }

        public int IndexOf(RibbonPage page)
        {
            return pages.IndexOf(page);
        }

        public bool Contains(RibbonPage page)
        {
            return pages.Contains(page);
        }

        public IEnumerator<RibbonPage> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return pages.GetEnumerator();
        }
    }
}
