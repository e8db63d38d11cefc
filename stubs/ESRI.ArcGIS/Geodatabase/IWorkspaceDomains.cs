// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IWorkspaceDomains): the domains a workspace holds, by name.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceDomains
    {
        IDomain get_DomainByName(string domainName);
    }
}
