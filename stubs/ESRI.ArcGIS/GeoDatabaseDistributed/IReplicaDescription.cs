// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.IReplicaDescription): the tables to copy and the workspace to copy them to.
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    [ComImport, Guid("6b5f1c0e-2f4a-4c1e-9a3b-0d1f2e3a4b5c"), CoClass(typeof(ReplicaDescriptionClass))]
    public interface IReplicaDescription
    {
        void Init(IEnumName sourceNames, IWorkspaceName targetWorkspaceName, bool expandNames, esriDataExtractionType extractionType);
        esriReplicaModelType ReplicaModelType { get; set; }
        IWorkspaceName TargetWorkspaceName { get; }
        esriDataExtractionType ExtractionType { get; }
        int TableNameCount { get; }
        IName get_TableName(int Index);
        bool get_TableExcluded(int Index);
        void set_TableExcluded(int Index, bool excluded);
    }
}
