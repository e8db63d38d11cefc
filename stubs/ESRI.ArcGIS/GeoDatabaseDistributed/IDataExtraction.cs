// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.IDataExtraction): copies what a replica description names.
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    [ComImport, Guid("7c6e2d1f-3a5b-4d2f-8b4c-1e2f3a4b5c6d"), CoClass(typeof(DataExtractionClass))]
    public interface IDataExtraction
    {
        void Extract(IReplicaDescription replicaDescription, bool reuseSchema);
    }
}
