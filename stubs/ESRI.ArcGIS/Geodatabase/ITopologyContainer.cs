// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ITopologyContainer): the topologies of a feature dataset.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ITopologyContainer
    {
        ITopology get_TopologyByName(string Name);
    }
}
