// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetSolver): the network and barriers a solver works on.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetSolver
    {
        INetwork SourceNetwork { get; set; }
        INetElementBarriers get_ElementBarriers(esriElementType ElementType);
        void set_ElementBarriers(esriElementType ElementType, INetElementBarriers Barriers);
    }
}
