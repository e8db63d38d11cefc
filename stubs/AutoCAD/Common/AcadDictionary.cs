// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadDictionary): named objects of an extension dictionary; GetObject of a missing key throws.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadDictionary : AcadObject
    {
        private readonly Dictionary<string, AcadObject> m_items = new Dictionary<string, AcadObject>(System.StringComparer.OrdinalIgnoreCase);
        private readonly List<AcadEntity> m_owner;

        /// <summary>The extension dictionary of a space whose entities are <paramref name="ownerEntities"/>.</summary>
        internal AcadDictionary(List<AcadEntity> ownerEntities) { m_owner = ownerEntities; }

        public int Count { get { return m_items.Count; } }

        public AcadObject GetObject(string Name)
        {
            AcadObject o;
            if (!m_items.TryGetValue(Name, out o))
                throw new KeyNotFoundException("no dictionary entry " + Name);
            return o;
        }

        /// <summary>Adds an object of the named class; only the draw-order table (AcDbSortentsTable) is known here.</summary>
        public AcadObject AddObject(string Keyword, string ObjectName)
        {
            if (ObjectName != "AcDbSortentsTable")
                throw new System.NotSupportedException("object class " + ObjectName);
            AcadObject o = new AcadSortentsTable(m_owner);
            m_items[Keyword] = o;
            return o;
        }
    }
}
