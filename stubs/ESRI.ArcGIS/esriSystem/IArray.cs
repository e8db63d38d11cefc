// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IArray / ArrayClass): an ordered list of objects.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport, Guid("8F2B6061-AB00-11D2-87F4-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IArray
    {
        int Count { get; }
        object get_Element(int index);
        void Add(object unk);
        void Insert(int index, object unk);
        void Remove(int index);
        void RemoveAll();
    }

    public class ArrayClass : IArray
    {
        private readonly List<object> m_items = new List<object>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public object get_Element(int index)
        {
            return m_items[index];
        }

        public void Add(object unk)
        {
            m_items.Add(unk);
        }

        public void Insert(int index, object unk)
        {
            m_items.Insert(index, unk);
        }

        public void Remove(int index)
        {
            m_items.RemoveAt(index);
        }

        public void RemoveAll()
        {
            m_items.Clear();
        }
    }
}
