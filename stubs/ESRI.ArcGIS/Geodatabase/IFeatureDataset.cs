// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureDataset): a group of feature classes.
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureDataset : IDataset
    {
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
    }
}
