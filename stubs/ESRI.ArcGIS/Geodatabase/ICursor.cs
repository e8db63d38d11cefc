// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ICursor): rows of a search, update or insert.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ICursor
    {
        IFields Fields { get; }
        int FindField(string Name);
        IRow NextRow();
        void UpdateRow(IRow Row);
        void DeleteRow();
        object InsertRow(IRowBuffer buffer);
        void Flush();
    }
}
