// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Display.ILineDecoration / LineDecorationClass): the decorations
// (e.g. arrow heads) placed along a line.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// Only adding, counting and reading elements here; ArcGIS's ILineDecoration can also delete,
    /// clear and move elements.
    /// </summary>
    public interface ILineDecoration
    {
        void AddElement(ILineDecorationElement Element);
        int ElementCount { get; }
        ILineDecorationElement get_Element(int index);
    }

    public class LineDecorationClass : ILineDecoration
    {
        private readonly List<ILineDecorationElement> m_elements = new List<ILineDecorationElement>();

        public void AddElement(ILineDecorationElement Element)
        {
            m_elements.Add(Element);
        }

        public int ElementCount
        {
            get { return m_elements.Count; }
        }

        public ILineDecorationElement get_Element(int index)
        {
            return m_elements[index];
        }
    }
}
