// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Docking.DockPanelCollection): the panels of a dock manager, looked up by index, name or ID.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCollection : IEnumerable<DockPanel>, IEnumerable
    {
        private readonly List<DockPanel> panels = new List<DockPanel>();
        private readonly Action<DockPanel> onAdd;

        internal DockPanelCollection(Action<DockPanel> onAdd)
        {
            this.onAdd = onAdd;
        }

        public int Count { get { return panels.Count; } }
        public DockPanel this[int index] { get { return panels[index]; } }
        public DockPanel this[string name] { get { return panels.Find(p => p.Name == name); } }
        public DockPanel this[Guid id] { get { return panels.Find(p => p.ID == id); } }

        public void Add(DockPanel panel)
        {
            if (panels.Contains(panel)) return;
            panels.Add(panel);
            onAdd?.Invoke(panel);
        }

        public void AddRange(DockPanel[] newPanels)
        {
            foreach (DockPanel p in newPanels) Add(p);
        }

        internal void Remove(DockPanel panel)
        {
            panels.Remove(panel);
        }

        public bool Contains(DockPanel panel)
        {
            return panels.Contains(panel);
        }

        public IEnumerator<DockPanel> GetEnumerator()
        {
            return panels.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return panels.GetEnumerator();
        }
    }
}
