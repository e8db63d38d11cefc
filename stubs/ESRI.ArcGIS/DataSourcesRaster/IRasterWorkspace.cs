// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesRaster.IRasterWorkspace): a folder of raster files.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    public interface IRasterWorkspace
    {
        IRasterDataset OpenRasterDataset(string Name);
    }
}
