// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.FeatureClassNameClass): the name of a table or feature class
// (IDataset.FullName); Open gives back the table it names.
using ESRI.ArcGIS.esriSystem;
namespace ESRI.ArcGIS.Geodatabase
{
    public class FeatureClassNameClass : IName, IDatasetName
    {
        readonly IDataset dataset;
        internal FeatureClassNameClass(IDataset dataset) { this.dataset = dataset; Name = dataset.Name; }
        public string Name { get; set; }
        public IWorkspaceName WorkspaceName
        {
            get { return dataset.Workspace == null ? null : ((IDataset)dataset.Workspace).FullName as IWorkspaceName; }
            set { }
        }
        public object Open() { return dataset; }
    }
}
