// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ISelectionSet): a set of rows of a table, by OID.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISelectionSet
    {
        int Count { get; }
        IEnumIDs IDs { get; }
        ITable Target { get; }
        void Add(int OID);
        void AddList(int Count, ref int OIDList);
        void RemoveList(int Count, ref int OIDList);
        void Search(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor);
        ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer);
        void Combine(ISelectionSet otherSet, esriSetOperation setOp, out ISelectionSet resultSet);
    }
}
