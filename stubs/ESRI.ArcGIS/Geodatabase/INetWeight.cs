// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.INetWeight): a network weight: the value of an edge in a trace.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface INetWeight
    {
        string WeightName { get; }
    }
}
