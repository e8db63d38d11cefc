// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureWorkspace): opening and making tables and feature classes.
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureWorkspace
    {
        ITable OpenTable(string Name);
        ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword);
        IFeatureClass OpenFeatureClass(string Name);
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
        IFeatureDataset OpenFeatureDataset(string Name);
        IFeatureDataset CreateFeatureDataset(string Name, ISpatialReference SpatialReference);
    }
}
