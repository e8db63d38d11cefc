// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.esriSegmentExtension): how a curve is extended past its ends.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriSegmentExtension
    {
        esriNoExtension = 0, esriExtendTangentAtFrom = 1, esriExtendEmbeddedAtFrom = 2, esriExtendTangentAtTo = 4,
        esriExtendEmbeddedAtTo = 8, esriExtendTangents = 5, esriExtendEmbedded = 10, esriExtendAtFrom = 3, esriExtendAtTo = 12
    }
}
