// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumFeature): features one by one (null at the end).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumFeature
    {
        IFeature Next();
        void Reset();
    }
}
