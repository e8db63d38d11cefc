// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IPropertySet / PropertySetClass): named values,
// names compared without regard to case.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport, Guid("F0DE1F8B-7A3A-11D1-9EE6-0000F8780A0E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertySet
    {
        int Count { get; }
        object GetProperty(string Name);
        void SetProperty(string Name, object Value);
        void GetAllProperties(out object names, out object values);
        void GetProperties(object names, out object values);
        void SetProperties(object names, object values);
        void RemoveProperty(string Name);
        bool IsEqual(IPropertySet PropertySet);
    }

    [ComImport, Guid("F0DE1F8B-7A3A-11D1-9EE6-0000F8780A0F"), CoClass(typeof(PropertySetClass))]
    public interface PropertySet : IPropertySet { }

    public class PropertySetClass : PropertySet, IPropertySet, IPersistStream
    {
        private List<KeyValuePair<string, object>> m_items = new List<KeyValuePair<string, object>>();

        private int IndexOf(string name)
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                if (string.Equals(m_items[i].Key, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public object GetProperty(string Name)
        {
            int i = IndexOf(Name);
            if (i < 0)
                throw new COMException("The property " + Name + " is not in the property set.");
            return m_items[i].Value;
        }

        public void SetProperty(string Name, object Value)
        {
            int i = IndexOf(Name);
            if (i < 0)
                m_items.Add(new KeyValuePair<string, object>(Name, Value));
            else
                m_items[i] = new KeyValuePair<string, object>(m_items[i].Key, Value);
        }

        public void GetAllProperties(out object names, out object values)
        {
            object[] n = new object[m_items.Count];
            object[] v = new object[m_items.Count];
            for (int i = 0; i < m_items.Count; i++)
            {
                n[i] = m_items[i].Key;
                v[i] = m_items[i].Value;
            }
            names = n;
            values = v;
        }

        public void GetProperties(object names, out object values)
        {
            Array n = (Array)names;
            object[] v = new object[n.Length];
            for (int i = 0; i < n.Length; i++)
            {
                int k = IndexOf(Convert.ToString(n.GetValue(i)));
                v[i] = k < 0 ? null : m_items[k].Value;
            }
            values = v;
        }

        public void SetProperties(object names, object values)
        {
            Array n = (Array)names;
            Array v = (Array)values;
            for (int i = 0; i < n.Length; i++)
                SetProperty(Convert.ToString(n.GetValue(i)), v.GetValue(i));
        }

        public void RemoveProperty(string Name)
        {
            int i = IndexOf(Name);
            if (i >= 0)
                m_items.RemoveAt(i);
        }

        /// <summary>
        /// Only a MemoryBlobStreamClass is accepted here, and any other IStream throws
        /// InvalidCastException, whereas IPersistStream writes to any stream; Load always reads
        /// from the blob's start and replaces every property held.
        /// </summary>
        public void Save(IStream pstm, int fClearDirty)
        {
            ObjectStreamer.Write(((MemoryBlobStreamClass)pstm).Data, m_items);
        }

        public void Load(IStream pstm)
        {
            MemoryBlobStreamClass blob = (MemoryBlobStreamClass)pstm;
            blob.Data.Position = 0;
            m_items = (List<KeyValuePair<string, object>>)ObjectStreamer.Read(blob.Data);
        }

        public bool IsEqual(IPropertySet PropertySet)
        {
            if (PropertySet == null || PropertySet.Count != Count)
                return false;
            object names, values;
            PropertySet.GetAllProperties(out names, out values);
            Array n = (Array)names;
            Array v = (Array)values;
            for (int i = 0; i < n.Length; i++)
            {
                int k = IndexOf(Convert.ToString(n.GetValue(i)));
                if (k < 0 || !Equals(Convert.ToString(m_items[k].Value), Convert.ToString(v.GetValue(i))))
                    return false;
            }
            return true;
        }
    }
}
