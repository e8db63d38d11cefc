// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ITable): a table of rows.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ITable : IClass
    {
        IRow CreateRow();
        IRow GetRow(int OID);
        ICursor GetRows(object oids, bool Recycling);
        IRowBuffer CreateRowBuffer();
        void UpdateSearchedRows(IQueryFilter QueryFilter, IRowBuffer buffer);
        void DeleteSearchedRows(IQueryFilter QueryFilter);
        int RowCount(IQueryFilter QueryFilter);
        ICursor Search(IQueryFilter QueryFilter, bool Recycling);
        ICursor Update(IQueryFilter QueryFilter, bool Recycling);
        ICursor Insert(bool useBuffering);
        ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer);
    }
}
