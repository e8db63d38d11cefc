/*
 * Holds a set of point type codes and accepts a point only when its Type is in the set; the second
 * Compare argument is ignored.
 */
using System.Collections;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 按点的类型过滤：保留类型在表中的点（如阀门分析中作为阀门的要素代码）
    /// </summary>
    public class DCIC_Pt_Filter : IDCIC_Point_Filter
    {
        private Hashtable m_Types = new Hashtable();

        public void Add(string type)
        {
            // Null and repeated types are skipped, because Hashtable.Add throws on a null or
            // existing key.
            if (type != null && !m_Types.Contains(type))
                m_Types.Add(type, type);
        }

        public bool Compare(DCIC_PointData pt, object filter)
        {
            return pt != null && pt.Type != null && m_Types.Contains(pt.Type);
        }
    }
}
