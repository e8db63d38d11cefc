// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.IDataStatistics): unique values of a field over a cursor.
using System.Runtime.InteropServices;
using System.Collections;
namespace ESRI.ArcGIS.Geodatabase
{
    [ComImport, Guid("9313eebb-9b4e-ca46-8879-2db7e81585d7"), CoClass(typeof(DataStatisticsClass))]
    public interface IDataStatistics
    {
        string Field { get; set; }
        ICursor Cursor { set; }
        IEnumerator UniqueValues { get; }
        int UniqueValueCount { get; }
    }
}
