// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.INetElementBarriersGEN): barriers given by user class and feature IDs.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface INetElementBarriersGEN
    {
        INetwork Network { get; set; }
        esriElementType ElementType { get; set; }
        void SetBarriers(int userClassID, ref int[] userIDs);
    }
}
