using System;
using System.Collections.Generic;
using System.Data.OracleClient;

namespace Elredex.Pipe.BaseBusiness
{
    /// <summary>
    /// Oracle queries that come back as lists of objects (the Oracle twin of DbHelperOleDb.GetList):
    /// each row becomes a new T whose properties named like the columns take the row's values.
    /// </summary>
    public static class OracleHelper
    {
        public static List<T> GetList<T>(string SQLString, string cnn)
        {
            Type entityType = typeof(T);
            List<T> objReturn = new List<T>();
            using (OracleConnection connection = new OracleConnection(cnn))
            {
                OracleCommand cmd = new OracleCommand(SQLString, connection);
                connection.Open();
                using (OracleDataReader myReader = cmd.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        T item = (T)Activator.CreateInstance(entityType, true);
                        for (int i = 0; i < myReader.FieldCount; i++)
                        {
                            System.Reflection.PropertyInfo property = entityType.GetProperty(myReader.GetName(i));
                            if (property == null || myReader.GetValue(i) == DBNull.Value) continue;
                            property.SetValue(item, Convert.ChangeType(myReader.GetValue(i), property.PropertyType), null);
                        }
                        objReturn.Add(item);
                    }
                }
            }
            return objReturn;
        }
    }
}
