// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.Common.AcadHatch): a hatch: its pattern and its outer and inner boundary loops (each an array of entities).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop.Common
{
    public class AcadHatch : AcadEntity
    {
        private readonly List<AcadEntity[]> m_outer = new List<AcadEntity[]>();
        private readonly List<AcadEntity[]> m_inner = new List<AcadEntity[]>();

        public int PatternType { get; set; }
        public string PatternName { get; set; }
        public bool AssociativeHatch { get; set; }
        public AcHatchObjectType HatchObjectType { get; set; }
        public int NumberOfLoops { get { return m_outer.Count + m_inner.Count; } }

        internal IList<AcadEntity[]> OuterLoops { get { return m_outer; } }
        internal IList<AcadEntity[]> InnerLoops { get { return m_inner; } }

        public void AppendOuterLoop(object ObjectArray) { m_outer.Add(Loop(ObjectArray)); }
        public void AppendInnerLoop(object ObjectArray) { m_inner.Add(Loop(ObjectArray)); }

        /// <summary>Checks the loops: each needs at least one boundary entity and an outer loop must come first.</summary>
        public void Evaluate()
        {
            if (m_outer.Count == 0)
                throw new System.InvalidOperationException("hatch has no outer loop");
            foreach (AcadEntity[] loop in m_outer) if (loop.Length == 0) throw new System.InvalidOperationException("empty hatch loop");
            foreach (AcadEntity[] loop in m_inner) if (loop.Length == 0) throw new System.InvalidOperationException("empty hatch loop");
        }

        private static AcadEntity[] Loop(object objects)
        {
            List<AcadEntity> items = new List<AcadEntity>();
            foreach (object o in (IEnumerable)objects)
            {
                if (!(o is AcadEntity))
                    throw new System.ArgumentException("hatch loop item is not an entity");
                items.Add((AcadEntity)o);
            }
            return items.ToArray();
        }
    }
}
