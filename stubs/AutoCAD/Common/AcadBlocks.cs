// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadBlocks): a drawing's block definitions by name; Add returns the existing block of that name.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadBlocks
    {
        private readonly AcadDocument m_doc;
        private readonly Dictionary<string, AcadBlock> m_items = new Dictionary<string, AcadBlock>(StringComparer.OrdinalIgnoreCase);
        private readonly List<AcadBlock> m_order = new List<AcadBlock>();

        public AcadBlocks(AcadDocument doc) { m_doc = doc; }

        public int Count { get { return m_order.Count; } }
        public AcadBlock Item(object Index)
        {
            // An unknown name throws KeyNotFoundException in this stub; AutoCAD raises a COM error
            // (COMException in .NET).
            if (Index is string) return m_items[(string)Index];
            return m_order[Convert.ToInt32(Index)];
        }

        internal bool Contains(string name) { return m_items.ContainsKey(name); }

        public AcadBlock Add(object InsertionPoint, string Name)
        {
            AcadBlock block;
            if (!m_items.TryGetValue(Name, out block))
            {
                m_items[Name] = block = new AcadBlock(m_doc, Name, (double[])((double[])InsertionPoint).Clone());
                m_order.Add(block);
            }
            return block;
        }
    }
}
