// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IGeometricNetwork): a geometric network: its logical network (edges and junctions built from its feature classes).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeometricNetwork
    {
        INetwork Network { get; }
        string Name { get; }
    }
}
