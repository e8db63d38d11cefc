// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.IPointToEID): finds the network element nearest a point.
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface IPointToEID
    {
        IMap SourceMap { get; set; }
        IGeometricNetwork GeometricNetwork { get; set; }
        double SnapTolerance { get; set; }
        void GetNearestEdge(IPoint inputPoint, out int edgeEID, out IPoint location, out double percent);
        void GetNearestJunction(IPoint inputPoint, out int junctionEID, out IPoint location);
    }
}
