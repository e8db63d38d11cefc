// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.IEIDHelper): gives the features and geometries of element IDs.
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface IEIDHelper
    {
        IGeometricNetwork GeometricNetwork { get; set; }
        ISpatialReference OutputSpatialReference { get; set; }
        bool ReturnGeometries { get; set; }
        bool ReturnFeatures { get; set; }
        IEnumEIDInfo CreateEnumEIDInfo(IEnumNetEID enumEIDs);
    }
}
