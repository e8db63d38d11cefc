// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.NamesEnumeratorClass): a list of name objects, filled by Add and read by Next.
using System.Collections.Generic;
namespace ESRI.ArcGIS.esriSystem
{
    public class NamesEnumeratorClass : IEnumName, IEnumNameEdit
    {
        readonly List<IName> names = new List<IName>();
        int next;
        public void Add(IName Name) { names.Add(Name); }
        public IName Next() { return next < names.Count ? names[next++] : null; }
        public void Reset() { next = 0; }
    }
}
