// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IWorkspaceName): the name of a workspace.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("42f546b8-7a68-225d-2e8d-b29597ff94b3"), CoClass(typeof(WorkspaceNameClass))]
    public interface IWorkspaceName : IName
    {
        string PathName { get; set; }
        string WorkspaceFactoryProgID { get; set; }
        IWorkspaceFactory WorkspaceFactory { get; }
        IPropertySet ConnectionProperties { get; set; }
        esriWorkspaceType Type { get; }
        string BrowseName { get; set; }
    }
}
