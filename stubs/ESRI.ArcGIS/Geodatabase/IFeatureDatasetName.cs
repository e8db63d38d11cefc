// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureDatasetName): the name of a feature dataset.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureDatasetName : IDatasetName
    {
    }
}
