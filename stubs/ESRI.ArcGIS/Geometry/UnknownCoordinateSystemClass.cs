// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.UnknownCoordinateSystemClass): a coordinate system not known.
namespace ESRI.ArcGIS.Geometry
{
    public class UnknownCoordinateSystemClass : ISpatialReference
    {
        public string Name { get { return "Unknown"; } }
        public int FactoryCode { get { return 0; } }
    }
}
