// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.INetSchema): the weights of a network.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface INetSchema
    {
        INetWeight get_WeightByName(string WeightName);
    }
}
