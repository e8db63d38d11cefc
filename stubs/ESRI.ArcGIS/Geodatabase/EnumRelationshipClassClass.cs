// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumRelationshipClass implementation): relationship classes one by one.
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumRelationshipClassClass : IEnumRelationshipClass
    {
        readonly List<IRelationshipClass> items; int pos;
        internal EnumRelationshipClassClass(IEnumerable<IRelationshipClass> items) { this.items = new List<IRelationshipClass>(items); }
        public IRelationshipClass Next() { return pos < items.Count ? items[pos++] : null; }
        public void Reset() { pos = 0; }
    }
}
