// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IGeoDataset): a dataset with a place.
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDataset
    {
        ISpatialReference SpatialReference { get; }
        IEnvelope Extent { get; }
    }
}
