// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): the stand-in's own graphics container: the elements of
// a map or page layout in drawing order, with their selection.
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class GraphicsList : IGraphicsContainer, IGraphicsContainerSelect
    {
        private readonly List<IElement> m_elements = new List<IElement>();
        private readonly List<IElement> m_selected = new List<IElement>();
        private int m_next;

        public void AddElement(IElement Element, int zorder)
        {
            if (Element != null)
                m_elements.Add(Element);
        }

        public void DeleteElement(IElement Element)
        {
            // An element deleted during a Reset/Next walk does not make the walk skip the one after it.
            int i = m_elements.IndexOf(Element);
            if (i >= 0 && i < m_next)
                m_next--;
            m_elements.Remove(Element);
            m_selected.Remove(Element);
        }

        public void DeleteAllElements()
        {
            m_elements.Clear();
            m_selected.Clear();
            m_next = 0;
        }

        /// <summary>
        /// Empty in this stub, so nothing reacts to the call; in ArcGIS, UpdateElement informs the
        /// container that the element has changed.
        /// </summary>
        public void UpdateElement(IElement Element)
        {
        }

        public void Reset()
        {
            m_next = 0;
        }

        public IElement Next()
        {
            return m_next < m_elements.Count ? m_elements[m_next++] : null;
        }

        public IEnumElement LocateElements(IPoint Point, double Tolerance)
        {
            List<IElement> found = new List<IElement>();
            foreach (IElement e in m_elements)
                if (e.HitTest(Point.X, Point.Y, Tolerance))
                    found.Add(e);
            return found.Count == 0 ? null : new EnumElementClass(found);
        }

        public IEnumElement LocateElementsByEnvelope(IEnvelope envelope)
        {
            List<IElement> found = new List<IElement>();
            foreach (IElement e in m_elements)
            {
                if (e.Geometry == null || e.Geometry.IsEmpty)
                    continue;
                IEnvelope b = e.Geometry.Envelope;
                if (b.XMin >= envelope.XMin && b.XMax <= envelope.XMax && b.YMin >= envelope.YMin && b.YMax <= envelope.YMax)
                    found.Add(e);
            }
            return found.Count == 0 ? null : new EnumElementClass(found);
        }

        public void BringToFront(IEnumElement Elements)
        {
            Elements.Reset();
            for (IElement e = Elements.Next(); e != null; e = Elements.Next())
                if (m_elements.Remove(e))
                    m_elements.Add(e);
        }

        public void SendToBack(IEnumElement Elements)
        {
            Elements.Reset();
            List<IElement> moved = new List<IElement>();
            for (IElement e = Elements.Next(); e != null; e = Elements.Next())
                if (m_elements.Remove(e))
                    moved.Add(e);
            m_elements.InsertRange(0, moved);
        }

        /// <summary>The frame element framing the object (a map frame of that map), null when there is none.</summary>
        public virtual IFrameElement FindFrame(object frameObject)
        {
            foreach (IElement e in m_elements)
            {
                IFrameElement f = e as IFrameElement;
                if (f != null && f.Object == frameObject)
                    return f;
            }
            return null;
        }

        public void SelectElement(IElement Element)
        {
            if (Element != null && !m_selected.Contains(Element))
                m_selected.Add(Element);
        }

        public void SelectElements(IEnumElement Elements)
        {
            Elements.Reset();
            for (IElement e = Elements.Next(); e != null; e = Elements.Next())
                SelectElement(e);
        }

        public void SelectAllElements()
        {
            foreach (IElement e in m_elements)
                SelectElement(e);
        }

        public void UnselectElement(IElement Element)
        {
            m_selected.Remove(Element);
        }

        public void UnselectAllElements()
        {
            m_selected.Clear();
        }

        public int ElementSelectionCount
        {
            get { return m_selected.Count; }
        }

        public IEnumElement SelectedElements
        {
            get { return new EnumElementClass(m_selected); }
        }

        public bool IsElementSelected(IElement Element)
        {
            return m_selected.Contains(Element);
        }

        public IElement SelectedElement(int Index)
        {
            return m_selected[Index];
        }

        /// <summary>Draws every element in order on the display.</summary>
        internal void DrawAll(IDisplay display, ITrackCancel cancel)
        {
            foreach (IElement e in m_elements.ToArray())
                e.Draw(display, cancel);
        }
    }
}
