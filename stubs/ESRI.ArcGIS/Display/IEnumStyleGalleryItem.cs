// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.IEnumStyleGalleryItem): style items one by one; Next
// gives null after the last.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Display
{
    [ComImport, Guid("AC0E9828-91CB-11D1-8813-080009EC732A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumStyleGalleryItem
    {
        IStyleGalleryItem Next();
        void Reset();
    }

    public class EnumStyleGalleryItemClass : IEnumStyleGalleryItem
    {
        private readonly List<IStyleGalleryItem> m_items;
        private int m_next;

        public EnumStyleGalleryItemClass(IEnumerable<IStyleGalleryItem> items)
        {
            m_items = new List<IStyleGalleryItem>(items);
        }

        public IStyleGalleryItem Next()
        {
            return m_next < m_items.Count ? m_items[m_next++] : null;
        }

        public void Reset()
        {
            m_next = 0;
        }
    }
}
