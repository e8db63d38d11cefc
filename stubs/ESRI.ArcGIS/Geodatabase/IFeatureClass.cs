// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureClass): a table of features.
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClass : IObjectClass
    {
        esriGeometryType ShapeType { get; }
        esriFeatureType FeatureType { get; }
        string ShapeFieldName { get; }
        IField AreaField { get; }
        IField LengthField { get; }
        IFeatureDataset FeatureDataset { get; }
        IFeature CreateFeature();
        IFeature GetFeature(int ID);
        IFeatureCursor GetFeatures(object fids, bool Recycling);
        IFeatureBuffer CreateFeatureBuffer();
        int FeatureCount(IQueryFilter QueryFilter);
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
        IFeatureCursor Update(IQueryFilter filter, bool Recycling);
        IFeatureCursor Insert(bool useBuffering);
        ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer);
        int FeatureClassID { get; }
    }
}
