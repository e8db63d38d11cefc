/*
 * Holds pipe points, each pairing an ExpNO label with a z value, in a list-backed collection that
 * can look points up by height or by label.
 */
using System;
using System.Collections;


namespace ZenroZo.Pipe3D
{
    public class PipePoint
    {
        private string m_ExpNO;
        private double dblz;
        public PipePoint(string ExpNO, double z)
        {
            m_ExpNO = ExpNO;
            dblz = z;
        }
        public string ExpNO
        {
            get { return m_ExpNO; }
        }
        public double z
        {
            get { return dblz; }
        }
    }
    public class PipePointColl : CollectionBase
    {
        public PipePointColl()
        { }
        public void Add(PipePoint p)
        {
            this.InnerList.Add(p);
        }
        public PipePoint this[int Index]
        {
            get { return this.InnerList[Index] as PipePoint; }
        }
        /// <summary>
        /// Matching uses z alone with exact double equality, so a point with a different ExpNO but
        /// the same z counts as contained.
        /// </summary>
        public bool Contains(PipePoint p)
        {
            foreach (PipePoint eachClass in this)
            {
                if (eachClass.z == p.z)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Scans in insertion order and returns the first point whose ExpNO equals the argument
        /// ignoring case, so "a1" finds "A1". Returns null when nothing matches.
        /// </summary>
        public PipePoint Find(string ExpNO)
        {
            foreach (PipePoint eachClass in this)
            {
                if (eachClass.ExpNO.ToLower() == ExpNO.ToLower())
                    return eachClass;
            }
            return null;
        }

    }
}
