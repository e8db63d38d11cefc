// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.INetwork): the logical network of a geometric network.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface INetwork
    {
        int EdgeCount { get; }
        int JunctionCount { get; }
    }
}
