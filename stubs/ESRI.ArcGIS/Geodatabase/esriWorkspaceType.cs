// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.esriWorkspaceType): kinds of workspace.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriWorkspaceType
    {
        esriFileSystemWorkspace = 0,
        esriLocalDatabaseWorkspace = 1,
        esriRemoteDatabaseWorkspace = 2
    }
}
