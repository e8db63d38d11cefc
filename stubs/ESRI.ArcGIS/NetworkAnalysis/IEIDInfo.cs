// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.IEIDInfo): the feature and geometry of a network element.
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface IEIDInfo
    {
        int EID { get; }
        IFeature Feature { get; }
        IGeometry Geometry { get; }
    }
}
