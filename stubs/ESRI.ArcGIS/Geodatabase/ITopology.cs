// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ITopology): a geodatabase topology.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ITopology
    {
        IFeatureDataset FeatureDataset { get; }
    }
}
