// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.SpatialFilterClass): which rows a search takes, by where clause and place.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter, SpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public string GeometryField { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; }
        public string SpatialRelDescription { get; set; }
        public esriSearchOrder SearchOrder { get; set; }
    }
}
