// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRasterDataset): a raster dataset.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterDataset
    {
        string Format { get; }
    }
}
