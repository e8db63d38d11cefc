// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumDataset): datasets one by one.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumDataset
    {
        IDataset Next();
        void Reset();
    }
}
