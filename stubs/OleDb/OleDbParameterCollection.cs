// Stand-in for the Jet OLE DB provider (System.Data.OleDb.OleDbParameterCollection): the parameters of a command, in the order they are bound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

public sealed class OleDbParameterCollection : DbParameterCollection
{
    private readonly List<OleDbParameter> items = new List<OleDbParameter>();

    internal List<OleDbParameter> Items { get { return items; } }

    public OleDbParameter Add(OleDbParameter value)
    {
        // Null, and a parameter already held by another collection, are both accepted here. The
        // OleDb collection throws ArgumentNullException or ArgumentException for these.
        items.Add(value);
        return value;
    }

    public OleDbParameter Add(string parameterName, OleDbType oleDbType)
    {
        return Add(new OleDbParameter(parameterName, oleDbType));
    }

    public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size)
    {
        return Add(new OleDbParameter(parameterName, oleDbType, size));
    }

    public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn)
    {
        return Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn));
    }

    public OleDbParameter AddWithValue(string parameterName, object value)
    {
        return Add(new OleDbParameter(parameterName, value));
    }

    public new OleDbParameter this[int index]
    {
        get { return items[index]; }
        set { items[index] = value; }
    }

    public new OleDbParameter this[string parameterName]
    {
        get { return items[IndexOfName(parameterName)]; }
        set { items[IndexOfName(parameterName)] = value; }
    }

    private int IndexOfName(string parameterName)
    {
        int i = IndexOf(parameterName);
        if (i < 0) throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + parameterName + "' is not contained by this OleDbParameterCollection.");
        return i;
    }

    public override int Add(object value)
    {
        items.Add((OleDbParameter)value);
        return items.Count - 1;
    }

    public override void AddRange(Array values)
    {
        foreach (object v in values) Add(v);
    }

    public override void Clear() { items.Clear(); }
    public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
    public override bool Contains(string value) { return IndexOf(value) >= 0; }
    public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
    public override int Count { get { return items.Count; } }
    public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    protected override DbParameter GetParameter(int index) { return items[index]; }
    protected override DbParameter GetParameter(string parameterName) { return items[IndexOfName(parameterName)]; }
    public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }

    public override int IndexOf(string parameterName)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (string.Equals(items[i].ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)) return i;
        }
        return -1;
    }

    public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
    public override bool IsFixedSize { get { return false; } }
    public override bool IsReadOnly { get { return false; } }
    public override bool IsSynchronized { get { return false; } }
    public override void Remove(object value) { items.Remove((OleDbParameter)value); }
    public override void RemoveAt(int index) { items.RemoveAt(index); }
    public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOfName(parameterName)); }
    protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
    protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOfName(parameterName)] = (OleDbParameter)value; }
    public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
}
