// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.esriNetworkLoaderFeatureClassCheck): whether a feature class can join a new network.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public enum esriNetworkLoaderFeatureClassCheck
    {
        esriNLFCCValid = 0,
        esriNLFCCUnknownError = 1,
        esriNLFCCInTopology = 2,
        esriNLFCCInAnotherNetwork = 3,
        esriNLFCCNotInFeatureDataset = 4,
        esriNLFCCInvalidShapeType = 5
    }
}
