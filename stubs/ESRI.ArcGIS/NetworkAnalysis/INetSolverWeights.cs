// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetSolverWeights): the weights a solver counts edges by.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetSolverWeights
    {
        INetWeight FromToEdgeWeight { get; set; }
        INetWeight ToFromEdgeWeight { get; set; }
    }
}
