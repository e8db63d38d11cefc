// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis EIDInfo objects): a network element's feature and geometry.
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public class EIDInfoClass : IEIDInfo
    {
        internal EIDInfoClass(int eid, IFeature feature, IGeometry geometry) { EID = eid; Feature = feature; Geometry = geometry; }
        public int EID { get; private set; }
        public IFeature Feature { get; private set; }
        public IGeometry Geometry { get; private set; }
    }
}
