// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.AcadSelectionSet): a named set of the drawing's model-space entities, chosen by Select with an optional DXF filter (group code 8 = layer name, wildcards * and ?).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadSelectionSet
    {
        private readonly AcadDocument m_doc;
        private readonly AcadSelectionSets m_owner;
        private readonly List<AcadEntity> m_items = new List<AcadEntity>();

        internal AcadSelectionSet(AcadDocument doc, string name, AcadSelectionSets owner)
        {
            m_doc = doc;
            Name = name;
            m_owner = owner;
        }

        public string Name { get; private set; }
        public int Count { get { return m_items.Count; } }

        public AcadEntity Item(object Index) { return m_items[Convert.ToInt32(Index)]; }

        /// <summary>Removes the set from the drawing's selection sets.</summary>
        public void Delete() { m_owner.Remove(this); }

        /// <summary>Adds the entities that pass the filter. Only acSelectionSetAll (every entity of the drawing) is held here: the window/crossing modes need a view.</summary>
        public void Select(AcSelect Mode, object Point1 = null, object Point2 = null, object FilterType = null, object FilterData = null)
        {
            if (Mode != AcSelect.acSelectionSetAll)
                throw new NotSupportedException("selection mode " + Mode + " needs a drawing view");
            short[] codes = FilterType as short[];
            object[] values = FilterData as object[];
            for (int i = 0; i < m_doc.ModelSpace.Count; i++)
            {
                AcadEntity e = m_doc.ModelSpace.Item(i);
                bool pass = true;
                for (int k = 0; codes != null && k < codes.Length && pass; k++)
                {
                    string pattern = values[k] == null ? "*" : values[k].ToString();
                    if (codes[k] == 8) pass = Matches(e.Layer ?? "", pattern);
                }
                if (pass && !m_items.Contains(e)) m_items.Add(e);
            }
        }

        private static bool Matches(string text, string pattern)
        {
            foreach (string one in pattern.Split(','))
            {
                string rx = "^" + Regex.Escape(one.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(text, rx, RegexOptions.IgnoreCase)) return true;
            }
            return false;
        }
    }
}
