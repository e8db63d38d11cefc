// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IFeatureCursor): features of a search, update or insert.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureCursor
    {
        IFields Fields { get; }
        int FindField(string Name);
        IFeature NextFeature();
        void UpdateFeature(IFeature Object);
        void DeleteFeature();
        object InsertFeature(IFeatureBuffer buffer);
        void Flush();
    }
}
