// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IWorkspace): a place holding datasets.
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspace
    {
        IPropertySet ConnectionProperties { get; }
        IWorkspaceFactory WorkspaceFactory { get; }
        IEnumDataset get_Datasets(esriDatasetType DatasetType);
        string PathName { get; }
        esriWorkspaceType Type { get; }
        bool IsDirectory();
        bool Exists();
    }
}
