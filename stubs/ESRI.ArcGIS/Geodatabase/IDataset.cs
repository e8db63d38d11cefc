// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IDataset): a named dataset of a workspace.
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDataset
    {
        string Name { get; }
        IName FullName { get; }
        string BrowseName { get; set; }
        esriDatasetType Type { get; }
        string Category { get; }
        IEnumDataset Subsets { get; }
        IWorkspace Workspace { get; }
        IPropertySet PropertySet { get; }
        bool CanCopy();
        IDataset Copy(string copyName, IWorkspace copyWorkspace);
        bool CanDelete();
        void Delete();
        bool CanRename();
        void Rename(string Name);
    }
}
