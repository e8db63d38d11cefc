// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumFeatureClass implementation): feature classes one by one.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumFeatureClassClass : IEnumFeatureClass
    {
        readonly List<IFeatureClass> items; int pos;
        internal EnumFeatureClassClass(IEnumerable<IFeatureClass> items) { this.items = new List<IFeatureClass>(items); }
        public IFeatureClass Next() { return pos < items.Count ? items[pos++] : null; }
        public void Reset() { pos = 0; }
    }
}
