// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.ITableCollection): the attribute tables added to a map.
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface ITableCollection
    {
        int TableCount { get; }
        ITable get_Table(int index);
        void AddTable(ITable Table);
        void RemoveTable(ITable Table);
    }
}
