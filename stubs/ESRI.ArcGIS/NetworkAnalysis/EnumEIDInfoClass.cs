// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.IEnumEIDInfo implementation): EIDInfo objects, null at the end.
using System.Collections.Generic;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class EnumEIDInfoClass : IEnumEIDInfo
    {
        readonly List<IEIDInfo> items; int pos;
        internal EnumEIDInfoClass(List<IEIDInfo> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public IEIDInfo Next() { return pos < items.Count ? items[pos++] : null; }
        public void Reset() { pos = 0; }
    }
}
