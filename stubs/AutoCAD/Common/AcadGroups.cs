// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadGroups): a drawing's groups.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadGroups
    {
        private readonly List<AcadGroup> m_items = new List<AcadGroup>();

        public int Count { get { return m_items.Count; } }
        /// <summary>
        /// Only integer indexes here; AutoCAD's Item also takes a group name.
        /// </summary>
        public AcadGroup Item(int index) { return m_items[index]; }

        public AcadGroup Add(string Name)
        {
            AcadGroup g = new AcadGroup(Name);
            m_items.Add(g);
            return g;
        }
    }
}
