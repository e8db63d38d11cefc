// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRasterCatalogItem): a row of a raster catalog.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterCatalogItem
    {
        IRasterDataset RasterDataset { get; }
    }
}
