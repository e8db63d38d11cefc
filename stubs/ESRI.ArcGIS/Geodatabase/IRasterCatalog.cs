// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRasterCatalog): a feature class of rasters.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterCatalog
    {
        string RasterFieldName { get; }
    }
}
