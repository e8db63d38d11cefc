// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry spatial reference objects): a coordinate system kept as its name and code.
// There is no projection engine here: geometries keep their coordinates when given another system.
namespace ESRI.ArcGIS.Geometry
{
    public class SpatialReferenceClass : ISpatialReference
    {
        public SpatialReferenceClass(string name, int code, bool projected) { Name = name; FactoryCode = code; IsProjected = projected; }
        public string Name { get; private set; }
        public int FactoryCode { get; private set; }
        public bool IsProjected { get; private set; }
    }
}
