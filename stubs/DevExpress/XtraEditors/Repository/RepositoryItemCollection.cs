// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemCollection): the repository items a bar manager, ribbon or grid owns.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : IEnumerable<RepositoryItem>, IEnumerable
    {
        private readonly List<RepositoryItem> items = new List<RepositoryItem>();

        public int Count { get { return items.Count; } }
        public RepositoryItem this[int index] { get { return items[index]; } }
        public RepositoryItem this[string name] { get { return items.Find(i => i.Name == name); } }

        public int Add(RepositoryItem item)
        {
            items.Add(item);
            return items.Count - 1;
        }

        public void AddRange(RepositoryItem[] newItems)
        {
            items.AddRange(newItems);
        }

        public void Remove(RepositoryItem item)
        {
            items.Remove(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<RepositoryItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
