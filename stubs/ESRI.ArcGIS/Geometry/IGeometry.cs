// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geometry.IGeometry): base of every geometry.
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// Unlike the engine's IGeometry, this one has no GeoNormalizeFromLongitude.
    /// </summary>
    public interface IGeometry
    {
        esriGeometryType GeometryType { get; }
        esriGeometryDimension Dimension { get; }
        ISpatialReference SpatialReference { get; set; }
        bool IsEmpty { get; }
        void SetEmpty();
        void QueryEnvelope(IEnvelope outEnvelope);
        IEnvelope Envelope { get; }
        void Project(ISpatialReference newReferenceSystem);
        void SnapToSpatialReference();
        void GeoNormalize();
    }
}
