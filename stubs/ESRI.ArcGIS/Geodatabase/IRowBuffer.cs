// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IRowBuffer): the values of a row.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRowBuffer
    {
        object get_Value(int Index);
        void set_Value(int Index, object Value);
        IFields Fields { get; }
    }
}
