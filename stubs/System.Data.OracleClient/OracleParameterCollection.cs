// Stand-in for Oracle's client (System.Data.OracleClient.OracleParameterCollection): the parameters of a command, bound by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OracleClient
{
    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        internal List<OracleParameter> Items { get { return items; } }

        public OracleParameter Add(OracleParameter value)
        {
            // No check is made here, so a null, the same parameter twice, or a parameter that is
            // already in another collection is simply kept, whereas Oracle's client rejects these
            // with an exception.
            items.Add(value);
            return value;
        }

        public OracleParameter Add(string parameterName, OracleType oracleType)
        {
            return Add(new OracleParameter(parameterName, oracleType));
        }

        public OracleParameter Add(string parameterName, OracleType oracleType, int size)
        {
            return Add(new OracleParameter(parameterName, oracleType, size));
        }

        public OracleParameter Add(string parameterName, OracleType oracleType, int size, string sourceColumn)
        {
            return Add(new OracleParameter(parameterName, oracleType, size, sourceColumn));
        }

        public OracleParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OracleParameter(parameterName, value));
        }

        public new OracleParameter this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public new OracleParameter this[string parameterName]
        {
            get { return items[IndexOfName(parameterName)]; }
            set { items[IndexOfName(parameterName)] = value; }
        }

        private int IndexOfName(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException("An OracleParameter with ParameterName '" + parameterName + "' is not contained by this OracleParameterCollection.");
            return i;
        }

        public override int Add(object value)
        {
            items.Add((OracleParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values) Add(v);
        }

        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OracleParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOfName(parameterName)]; }
        public override int IndexOf(object value) { return items.IndexOf(value as OracleParameter); }

        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (string.Equals(items[i].BareName, (parameterName ?? "").TrimStart(':', '@'), StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        public override void Insert(int index, object value) { items.Insert(index, (OracleParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        /// <summary>
        /// Removing a parameter that is not in the list is silently ignored here, whereas Oracle's
        /// client throws ArgumentException.
        /// </summary>
        public override void Remove(object value) { items.Remove((OracleParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOfName(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OracleParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOfName(parameterName)] = (OracleParameter)value; }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
    }
}
