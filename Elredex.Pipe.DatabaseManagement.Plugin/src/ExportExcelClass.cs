using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Turns a table read back from an exported error sheet into the list of models the result grids show.
    /// </summary>
    public class ExportExcelClass<T> where T : new()
    {
        /// <summary>
        /// Copies each column into the T property of the same name; columns with no matching property,
        /// and DBNull cells, are skipped. Cells are converted to the property's type.
        /// </summary>
        public static List<T> FillModel(DataTable dt)
        {
            List<T> list = new List<T>();
            if (dt == null) return list;
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn column in dt.Columns)
                {
                    PropertyInfo property = typeof(T).GetProperty(column.ColumnName);
                    if (property == null || !property.CanWrite || row[column] == DBNull.Value) continue;
                    property.SetValue(item, Convert.ChangeType(row[column], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
                }
                list.Add(item);
            }
            return list;
        }
    }
}
