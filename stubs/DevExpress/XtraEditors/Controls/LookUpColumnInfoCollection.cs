// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection): the drop-down columns of a lookup editor.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfoCollection : IEnumerable<LookUpColumnInfo>
    {
        private readonly List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();

        public int Count { get { return columns.Count; } }
        public LookUpColumnInfo this[int index] { get { return columns[index]; } }

        public void Add(LookUpColumnInfo column)
        {
            columns.Add(column);
        }

        public void Clear()
        {
            columns.Clear();
        }

        public IEnumerator<LookUpColumnInfo> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return columns.GetEnumerator();
        }
    }
}
