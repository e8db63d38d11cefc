// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesFile.ICadDrawingDataset): a CAD drawing (.dwg/.dxf) as one dataset.
namespace ESRI.ArcGIS.DataSourcesFile
{
    public interface ICadDrawingDataset
    {
    }
}
