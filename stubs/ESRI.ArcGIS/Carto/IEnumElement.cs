// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IEnumElement): elements one by one; Next gives null after the last.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("8D9F0F20-3C8F-11D1-87F2-0000F8751720"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumElement
    {
        IElement Next();
        void Reset();
    }

    public class EnumElementClass : IEnumElement
    {
        private readonly List<IElement> m_items;
        private int m_next;

        public EnumElementClass(IEnumerable<IElement> items)
        {
            m_items = new List<IElement>(items);
        }

        public IElement Next()
        {
            return m_next < m_items.Count ? m_items[m_next++] : null;
        }

        public void Reset()
        {
            m_next = 0;
        }
    }
}
