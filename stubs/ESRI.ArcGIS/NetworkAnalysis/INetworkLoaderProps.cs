// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetworkLoaderProps): the names the network loader gives to the fields it adds.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetworkLoaderProps
    {
        string DefaultEnabledField { get; }
    }
}
