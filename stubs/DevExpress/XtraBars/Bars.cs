// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Bars): the bars of a BarManager, looked up by index or BarName.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class Bars : IEnumerable<Bar>, IEnumerable
    {
        private readonly List<Bar> bars = new List<Bar>();
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public int Count { get { return bars.Count; } }
        public Bar this[int index] { get { return bars[index]; } }
        public Bar this[string barName] { get { return bars.Find(b => b.BarName == barName); } }

        public void Add(Bar bar)
        {
            if (bars.Contains(bar)) return;
            bars.Add(bar);
            bar.Manager = manager;
            foreach (BarItemLink link in bar.ItemLinks) manager.Items.Add(link.Item);
            bar.Place();
        }

        public void AddRange(Bar[] newBars)
        {
            foreach (Bar b in newBars) Add(b);
        }

        public void Remove(Bar bar)
        {
            if (bars.Remove(bar) && bar.View.Parent != null) bar.View.Parent.Controls.Remove(bar.View);
        }

        public IEnumerator<Bar> GetEnumerator()
        {
            return bars.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return bars.GetEnumerator();
        }
    }
}
