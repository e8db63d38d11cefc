// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.AcadSelectionSets): a drawing's named selection sets.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadSelectionSets
    {
        private readonly AcadDocument m_doc;
        private readonly List<AcadSelectionSet> m_items = new List<AcadSelectionSet>();

        public AcadSelectionSets(AcadDocument doc) { m_doc = doc; }

        public int Count { get { return m_items.Count; } }

        public AcadSelectionSet Item(object Index)
        {
            if (Index is string)
            {
                foreach (AcadSelectionSet s in m_items)
                    if (string.Equals(s.Name, (string)Index, StringComparison.OrdinalIgnoreCase)) return s;
                // An unknown name throws ArgumentException in this stub; AutoCAD raises a COM
                // error, seen in .NET as COMException.
                throw new ArgumentException("no selection set " + Index);
            }
            return m_items[Convert.ToInt32(Index)];
        }

        /// <summary>A new empty set; a name already in use is refused, as AutoCAD does.</summary>
        public AcadSelectionSet Add(string Name)
        {
            foreach (AcadSelectionSet s in m_items)
                if (string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("selection set " + Name + " exists");
            AcadSelectionSet set = new AcadSelectionSet(m_doc, Name, this);
            m_items.Add(set);
            return set;
        }

        internal void Remove(AcadSelectionSet set) { m_items.Remove(set); }
    }
}
