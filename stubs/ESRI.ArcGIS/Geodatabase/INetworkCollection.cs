// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.INetworkCollection): the geometric networks of a feature dataset.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface INetworkCollection
    {
        int GeometricNetworkCount { get; }
        IGeometricNetwork get_GeometricNetwork(int Index);
        IGeometricNetwork get_GeometricNetworkByName(string Name);
    }
}
