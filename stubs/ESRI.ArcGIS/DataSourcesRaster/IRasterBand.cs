// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesRaster.IRasterBand): a band of a raster.
namespace ESRI.ArcGIS.DataSourcesRaster
{
    public interface IRasterBand
    {
        void HasStatistics(out bool HasStatistics);
        void ComputeStatsAndHist();
    }
}
