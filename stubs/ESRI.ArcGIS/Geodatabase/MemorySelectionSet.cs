// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase selection sets): a set of OIDs of an in-memory table.
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    public class MemorySelectionSet : ISelectionSet
    {
        readonly MemoryTable t;
        internal readonly List<int> Oids;

        internal MemorySelectionSet(MemoryTable table, IEnumerable<int> oids) { t = table; Oids = oids.Distinct().ToList(); }

        public int Count { get { return Oids.Count; } }
        public IEnumIDs IDs { get { return new EnumIDsClass(Oids); } }
        public ITable Target { get { return t; } }
        public void Add(int OID) { if (!Oids.Contains(OID)) Oids.Add(OID); }
        /// <summary>
        /// Only the first OID at OIDList is added and Count is ignored, unlike ArcGIS, whose
        /// AddList adds all Count OIDs of the array that OIDList begins.
        /// </summary>
        public void AddList(int Count, ref int OIDList) { Add(OIDList); }
        /// <summary>
        /// Likewise, only the first OID is removed here, where ArcGIS removes all Count of them.
        /// </summary>
        public void RemoveList(int Count, ref int OIDList) { Oids.Remove(OIDList); }
        public void Search(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor)
        {
            var set = new HashSet<int>(Oids);
            Cursor = new MemoryCursor(t, t.Query(QueryFilter).Where(set.Contains).ToList());
        }
        public ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer)
        {
            var set = new HashSet<int>(Oids);
            var oids = selOption == esriSelectionOption.esriSelectionOptionEmpty ? new List<int>() : t.Query(QueryFilter).Where(set.Contains).ToList();
            if (selOption == esriSelectionOption.esriSelectionOptionOnlyOne) oids = oids.Take(1).ToList();
            return new MemorySelectionSet(t, oids);
        }
        public void Combine(ISelectionSet otherSet, esriSetOperation setOp, out ISelectionSet resultSet)
        {
            var other = new List<int>();
            var ids = otherSet.IDs;
            for (int id = ids.Next(); id >= 0; id = ids.Next()) other.Add(id);
            IEnumerable<int> r;
            switch (setOp)
            {
                case esriSetOperation.esriSetIntersection: r = Oids.Intersect(other); break;
                case esriSetOperation.esriSetDifference: r = Oids.Except(other); break;
                case esriSetOperation.esriSetSymDifference: r = Oids.Except(other).Concat(other.Except(Oids)); break;
                default: r = Oids.Union(other); break;
            }
            resultSet = new MemorySelectionSet(t, r);
        }
    }
}
