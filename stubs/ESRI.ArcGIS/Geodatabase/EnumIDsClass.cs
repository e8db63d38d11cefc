// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumIDs implementation): OIDs one by one, -1 at the end.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumIDsClass : IEnumIDs
    {
        readonly List<int> ids; int pos;
        internal EnumIDsClass(IEnumerable<int> ids) { this.ids = new List<int>(ids); }
        public int Next() { return pos < ids.Count ? ids[pos++] : -1; }
        public void Reset() { pos = 0; }
    }
}
