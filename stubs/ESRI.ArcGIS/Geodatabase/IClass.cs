// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IClass): a table's schema.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IClass
    {
        IFields Fields { get; }
        int FindField(string Name);
        bool HasOID { get; }
        string OIDFieldName { get; }
        void AddField(IField Field);
        void DeleteField(IField Field);
        object Extension { get; }
    }
}
