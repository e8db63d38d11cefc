// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumNetEID): element IDs one by one (0 at the end).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumNetEID
    {
        int Count { get; }
        esriElementType ElementType { get; }
        int Next();
        void Reset();
    }
}
