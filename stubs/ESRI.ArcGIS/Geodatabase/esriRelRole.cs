// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriRelRole): roles of a class in a relationship.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriRelRole
    {
        esriRelRoleAny = 1,
        esriRelRoleOrigin = 2,
        esriRelRoleDestination = 3
    }
}
