// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.esriFlowMethod): how a trace follows the network.
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public enum esriFlowMethod
    {
        esriFMConnected = 0,
        esriFMDownstream = 1,
        esriFMUpstream = 2
    }
}
