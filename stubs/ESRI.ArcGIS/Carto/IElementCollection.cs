// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IElementCollection / ElementCollectionClass): a list of
// graphic elements, each with the element's own display count (the second argument of Add).
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Carto
{
    public interface IElementCollection
    {
        int Count { get; }
        void Add(IElement Element, int Count);
        void Clear();
        void QueryItem(int Index, out IElement Element, out int Count);
    }

    public class ElementCollectionClass : IElementCollection
    {
        private readonly List<KeyValuePair<IElement, int>> m_items = new List<KeyValuePair<IElement, int>>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public void Add(IElement Element, int Count)
        {
            m_items.Add(new KeyValuePair<IElement, int>(Element, Count));
        }

        public void Clear()
        {
            m_items.Clear();
        }

        public void QueryItem(int Index, out IElement Element, out int Count)
        {
            if (Index < 0 || Index >= m_items.Count)
                throw new ArgumentOutOfRangeException("Index");
            Element = m_items[Index].Key;
            Count = m_items[Index].Value;
        }
    }
}
