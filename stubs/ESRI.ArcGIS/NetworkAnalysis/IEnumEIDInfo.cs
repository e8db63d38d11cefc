// Stand-in for ArcGIS Engine (ESRI.ArcGIS.NetworkAnalysis.IEnumEIDInfo): EIDInfo objects one by one (null at the end).
namespace ESRI.ArcGIS.NetworkAnalysis
{
    public interface IEnumEIDInfo
    {
        int Count { get; }
        IEIDInfo Next();
        void Reset();
    }
}
