// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IDomain): a field's domain.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDomain
    {
        string Name { get; set; }
        string Description { get; set; }
    }
}
