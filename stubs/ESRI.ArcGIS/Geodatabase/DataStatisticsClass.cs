// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.DataStatisticsClass): the distinct values of a field, read once from a cursor.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class DataStatisticsClass : IDataStatistics
    {
        ICursor cursor;
        List<object> values;
        public string Field { get; set; }
        public ICursor Cursor { set { cursor = value; values = null; } }
        List<object> Values
        {
            get
            {
                if (values != null) return values;
                values = new List<object>();
                var seen = new HashSet<object>();
                int i = cursor.FindField(Field);
                if (i < 0) throw new ArgumentException("The field " + Field + " is not in the cursor.");
                for (var row = cursor.NextRow(); row != null; row = cursor.NextRow())
                {
                    var v = row.get_Value(i);
                    if (v is DBNull || v == null) continue;
                    if (seen.Add(v)) values.Add(v);
                }
                return values;
            }
        }
        public IEnumerator UniqueValues { get { return Values.GetEnumerator(); } }
        public int UniqueValueCount { get { return Values.Count; } }
    }
}
