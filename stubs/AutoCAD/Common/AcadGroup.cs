// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadGroup): a named group of entities.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadGroup
    {
        private readonly List<AcadEntity> m_items = new List<AcadEntity>();

        public AcadGroup(string name) { Name = name; }

        public string Name { get; private set; }
        public int Count { get { return m_items.Count; } }
        public AcadEntity Item(int index) { return m_items[index]; }

        /// <summary>Adds the entities of an array of entities.</summary>
        public void AppendItems(object Objects)
        {
            foreach (object o in (IEnumerable)Objects)
                if (o is AcadEntity)
                    m_items.Add((AcadEntity)o);
        }
    }
}
