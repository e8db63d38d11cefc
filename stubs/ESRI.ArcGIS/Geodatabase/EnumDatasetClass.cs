// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumDataset implementation): datasets one by one, null at the end.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumDatasetClass : IEnumDataset
    {
        readonly List<IDataset> items; int pos;
        internal EnumDatasetClass(IEnumerable<IDataset> items) { this.items = new List<IDataset>(items); }
        public IDataset Next() { return pos < items.Count ? items[pos++] : null; }
        public void Reset() { pos = 0; }
    }
}
