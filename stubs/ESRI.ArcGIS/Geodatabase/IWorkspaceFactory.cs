// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IWorkspaceFactory): opening and making workspaces.
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
        IWorkspace Open(IPropertySet ConnectionProperties, int hWnd);
        IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd);
        bool IsWorkspace(string fileName);
        esriWorkspaceType WorkspaceType { get; }
    }
}
