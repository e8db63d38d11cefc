// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadSortentsTable): the draw order of the model space; moving objects to the bottom draws them first.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadSortentsTable : AcadObject
    {
        private readonly List<AcadEntity> m_entities;

        internal AcadSortentsTable(List<AcadEntity> entities) { m_entities = entities; }

        public void MoveToBottom(object Objects)
        {
            List<AcadEntity> moved = new List<AcadEntity>();
            foreach (object o in (IEnumerable)Objects)
            {
                AcadEntity e = o as AcadEntity;
                if (e == null || !m_entities.Contains(e))
                    throw new System.ArgumentException("object is not in the model space");
                moved.Add(e);
            }
            foreach (AcadEntity e in moved) m_entities.Remove(e);
            m_entities.InsertRange(0, moved);
        }
    }
}
