// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetworkLoader2): the parameters of a new geometric network and its building.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetworkLoader2
    {
        string NetworkName { get; set; }
        esriNetworkType NetworkType { get; set; }
        IDatasetName FeatureDatasetName { get; set; }
        bool PreserveEnabledValues { get; set; }
        double SnapTolerance { get; set; }
        esriNetworkLoaderFeatureClassCheck CanUseFeatureClass(string FeatureClassName);
        void AddFeatureClass(string FeatureClassName, esriFeatureType FeatureType, object SourceSinkTable, bool SnapFeatureClass);
        void LoadNetwork();
    }
}
