// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetElementBarriers): a set of barrier elements.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetElementBarriers
    {
        esriElementType ElementType { get; }
        bool IsBarrier(int EID);
    }
}
