// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IEnumFeatureClass): feature classes one by one.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumFeatureClass
    {
        IFeatureClass Next();
        void Reset();
    }
}
