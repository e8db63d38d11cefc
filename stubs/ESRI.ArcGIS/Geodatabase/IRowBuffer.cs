// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRowBuffer): the values of a row.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRowBuffer
    {
        object get_Value(int Index);
        void set_Value(int Index, object Value);
        // The default (Value) property, as code indexes a row: row[index].
        object this[int Index] { get; set; }
        IFields Fields { get; }
    }
}
