// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadLayers): a drawing's layers by name; Add returns the existing layer of that name.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadLayers
    {
        private readonly Dictionary<string, AcadLayer> m_items = new Dictionary<string, AcadLayer>(StringComparer.OrdinalIgnoreCase);

        public int Count { get { return m_items.Count; } }

        internal IEnumerable<AcadLayer> All { get { return m_items.Values; } }

        public AcadLayer Item(string name) { return m_items[name]; }

        public AcadLayer Add(string Name)
        {
            AcadLayer layer;
            if (!m_items.TryGetValue(Name, out layer))
                m_items[Name] = layer = new AcadLayer(Name);
            return layer;
        }
    }
}
