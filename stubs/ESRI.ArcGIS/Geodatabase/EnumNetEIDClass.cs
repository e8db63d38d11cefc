// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumNetEID implementation): element IDs of one kind, 0 at the end.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumNetEIDClass : IEnumNetEID
    {
        readonly List<int> eids; readonly esriElementType type; int pos;
        internal EnumNetEIDClass(IEnumerable<int> eids, esriElementType type) { this.eids = new List<int>(eids); this.type = type; }
        internal GeometricNetworkClass Network;
        public int Count { get { return eids.Count; } }
        public esriElementType ElementType { get { return type; } }
        public int Next() { return pos < eids.Count ? eids[pos++] : 0; }
        public void Reset() { pos = 0; }
    }
}
