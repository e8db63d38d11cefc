// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.ComboBoxItemCollection): the item list of a combo box repository item.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : IList
    {
        private readonly List<object> items = new List<object>();
        private int updating;

        /// <summary>Raised when the list changes (not between BeginUpdate and EndUpdate).</summary>
        public event EventHandler CollectionChanged;

        private void OnChanged()
        {
            if (updating == 0) CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            OnChanged();
        }

        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; OnChanged(); } }

        public int Add(object item)
        {
            items.Add(item);
            OnChanged();
            return items.Count - 1;
        }

        public void AddRange(object[] newItems)
        {
            items.AddRange(newItems);
            OnChanged();
        }

        public void Insert(int index, object item)
        {
            items.Insert(index, item);
            OnChanged();
        }

        public void Remove(object item)
        {
            items.Remove(item);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        public bool Contains(object item)
        {
            return items.Contains(item);
        }

        public int IndexOf(object item)
        {
            return items.IndexOf(item);
        }

        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public object SyncRoot { get { return this; } }
        public bool IsSynchronized { get { return false; } }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
