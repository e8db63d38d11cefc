// Stand-in for ArcGIS Engine (ESRI.ArcGIS.GeoDatabaseDistributed.IReplicaFilterDescriptionEdit): the rows a replica
// description takes from each table: a shape to meet, a definition query, or a selection.
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    public interface IReplicaFilterDescriptionEdit
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRelation { get; set; }
        void set_TableDefQuery(int Index, string query);
        void set_TableUsesDefQuery(int Index, bool uses);
        void set_RowsType(int Index, esriRowsType rowsType);
        void set_TableUsesSelection(int Index, bool uses);
        void set_TableSelection(int Index, ISelectionSet selection);
    }
}
