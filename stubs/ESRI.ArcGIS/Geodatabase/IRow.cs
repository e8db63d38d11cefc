// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRow): a stored row.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRow : IRowBuffer
    {
        bool HasOID { get; }
        int OID { get; }
        ITable Table { get; }
        void Store();
        void Delete();
    }
}
