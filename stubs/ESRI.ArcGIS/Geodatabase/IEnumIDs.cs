// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumIDs): OIDs one by one (-1 at the end).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumIDs
    {
        int Next();
        void Reset();
    }
}
