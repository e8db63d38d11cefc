// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IAnnotateLayerPropertiesCollection /
// AnnotateLayerPropertiesCollectionClass): the annotation classes of a layer, each with the elements it
// placed and could not place.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerPropertiesCollection
    {
        int Count { get; }
        void Add(IAnnotateLayerProperties Item);
        void Clear();
        void QueryItem(int Index, out IAnnotateLayerProperties Item, out IElementCollection placedElements, out IElementCollection unplacedElements);
    }

    public class AnnotateLayerPropertiesCollectionClass : IAnnotateLayerPropertiesCollection
    {
        private readonly List<IAnnotateLayerProperties> m_items = new List<IAnnotateLayerProperties>();
        private readonly List<IElementCollection[]> m_elements = new List<IElementCollection[]>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public void Add(IAnnotateLayerProperties Item)
        {
            m_items.Add(Item);
            m_elements.Add(new IElementCollection[] { new ElementCollectionClass(), new ElementCollectionClass() });
        }

        public void Clear()
        {
            m_items.Clear();
            m_elements.Clear();
        }

        public void QueryItem(int Index, out IAnnotateLayerProperties Item, out IElementCollection placedElements, out IElementCollection unplacedElements)
        {
            if (Index < 0 || Index >= m_items.Count)
                throw new ArgumentOutOfRangeException("Index");
            Item = m_items[Index];
            placedElements = m_elements[Index][0];
            unplacedElements = m_elements[Index][1];
        }
    }
}
