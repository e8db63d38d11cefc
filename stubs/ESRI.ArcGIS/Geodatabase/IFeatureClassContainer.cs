// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureClassContainer): the feature classes of a dataset.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassContainer
    {
        int ClassCount { get; }
        IFeatureClass get_Class(int Index);
        IFeatureClass get_ClassByName(string Name);
        IFeatureClass get_ClassByID(int ID);
        IEnumFeatureClass Classes { get; }
    }
}
