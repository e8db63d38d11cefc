// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesRaster.IRasterPyramid): the reduced-resolution copies of a raster dataset.
namespace ESRI.ArcGIS.DataSourcesRaster
{
    public interface IRasterPyramid
    {
        void Create();
    }
}
