// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IDatasetName): the name of a dataset: its own name and its workspace's name.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDatasetName
    {
        string Name { get; set; }
        IWorkspaceName WorkspaceName { get; set; }
    }
}
