// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IObject): a stored row of an object class.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IObject : IRow
    {
        IObjectClass Class { get; }
    }
}
