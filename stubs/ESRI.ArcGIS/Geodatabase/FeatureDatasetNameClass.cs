// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.FeatureDatasetNameClass): the name of a feature dataset
// (IDataset.FullName); Open gives back the feature dataset it names.
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public class FeatureDatasetNameClass : IName, IDatasetName, IFeatureDatasetName
    {
        readonly IFeatureDataset dataset;
        internal FeatureDatasetNameClass(IFeatureDataset dataset) { this.dataset = dataset; Name = dataset.Name; }
        public string Name { get; set; }
        public IWorkspaceName WorkspaceName
        {
            get { return dataset.Workspace == null ? null : ((IDataset)dataset.Workspace).FullName as IWorkspaceName; }
            set { }
        }
        public object Open() { return dataset; }
    }
}
