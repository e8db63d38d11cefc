/*
 * Holds a set of vetoed point numbers and accepts every non-null point whose PointID is not among
 * them. The network leaves such points out when it lists neighbours.
 */
using System.Collections;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 用户否决点过滤器：否决点不保留，其它点都保留；新建的过滤器没有否决点
    /// </summary>
    public class MyPtFilter : IDCIC_Point_Filter
    {
        private Hashtable m_OffPoints = new Hashtable();

        /// <summary>把点号加为否决点</summary>
        public void Add(string ptID)
        {
            // Null and repeated IDs are ignored, because Hashtable rejects null and duplicate
            // keys.
            if (ptID != null && !m_OffPoints.Contains(ptID))
                m_OffPoints.Add(ptID, ptID);
        }

        public bool Compare(DCIC_PointData pt, object filter)
        {
            return pt != null && !m_OffPoints.Contains(pt.PointID);
        }
    }
}
