// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesRaster.IRasterBandCollection): the bands of a raster.
namespace ESRI.ArcGIS.DataSourcesRaster
{
    public interface IRasterBandCollection
    {
        int Count { get; }
        IRasterBand Item(int Index);
    }
}
