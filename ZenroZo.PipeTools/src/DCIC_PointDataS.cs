/*
 * An ordered, growable list of network points kept in an untyped ArrayList. It is reachable
 * through strongly typed members and through the explicit IDCIC_Collection members, which cast and
 * forward to them.
 */
using System.Collections;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 管点数据集合（分析结果的管点表）
    /// </summary>
    public class DCIC_PointDataS : IDCIC_Collection
    {
        private ArrayList m_Points = new ArrayList();

        public void Add(DCIC_PointData pt)
        {
            m_Points.Add(pt);
        }

        void IDCIC_Collection.Add(object obj)
        {
            // The cast throws InvalidCastException for anything that is not a DCIC_PointData, so
            // only points enter the list through the interface.
            Add((DCIC_PointData)obj);
        }

        public void RemoveAt(int index)
        {
            m_Points.RemoveAt(index);
        }

        /// <summary>index 位置的点；index=-1 返回最后一个</summary>
        public DCIC_PointData GetByIndex(int index)
        {
            // -1 maps to Count-1, so on an empty list it stays -1 and the indexer throws. Any
            // other out-of-range index also throws.
            if (index == -1)
                index = m_Points.Count - 1;
            return m_Points[index] as DCIC_PointData;
        }

        object IDCIC_Collection.GetByIndex(int index)
        {
            return GetByIndex(index);
        }

        public int Count()
        {
            return m_Points.Count;
        }
    }
}
