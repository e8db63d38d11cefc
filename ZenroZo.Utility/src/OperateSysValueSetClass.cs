/*
 * Keeps key/value settings in a sysvalueset table, using the shared DbUtil instance. SQL is built
 * as text, and every value is passed through EscapeLiteral first. Readers turn NULL or missing
 * values into empty strings. The writer replaces a key by sending a delete statement and then an
 * insert statement to Command as one list.
 */
namespace ZenroZo.Utility
{
    using System;
    using System.Data;

    public class OperateSysValueSetClass
    {
        public static string[] get_allItems()
        {
            string cmdText = "select keyname from sysvalueset ";
            DataTable dBTable = DbUtil.GetInstance.GetDBTable(cmdText);
            if ((dBTable == null) || (dBTable.Rows.Count == 0))
            {
                // A failed query or an empty table returns null, not an empty array, so callers
                // must check for null.
                return null;
            }
            string[] strArray = new string[dBTable.Rows.Count];
            int index = 0;
            foreach (DataRow row in dBTable.Rows)
            {
                // A NULL key becomes "" so that each row still fills its slot and the array length
                // equals the row count.
                if ((row.ItemArray[0] == null) || (row.ItemArray[0] == DBNull.Value))
                {
                    strArray[index] = "";
                }
                else
                {
                    strArray[index] = row.ItemArray[0].ToString();
                }
                index++;
            }
            return strArray;
        }

        public static string get_SysValueSet(string keyName)
        {
            string cmdText = "select mvalue from sysvalueset  where  keyname='" + EscapeLiteral(keyName) + "'";
            DataTable dBTable = DbUtil.GetInstance.GetDBTable(cmdText);
            if ((dBTable == null) || (dBTable.Rows.Count == 0))
            {
                // A missing key and a NULL mvalue both give "", so callers cannot tell them apart.
                return "";
            }
            if ((dBTable.Rows[0].ItemArray[0] == null) || (dBTable.Rows[0].ItemArray[0] == DBNull.Value))
            {
                return "";
            }
            return dBTable.Rows[0].ItemArray[0].ToString();
        }

        public static bool set_SysValueSet(string keyName, string mValue)
        {
            string sql;
            System.Collections.ArrayList statements = new System.Collections.ArrayList();
            // The delete runs before the insert, so any existing rows for the key, including
            // duplicates, are replaced by exactly one row.
            sql = "delete from sysvalueset where keyname='" + EscapeLiteral(keyName) + "' ";
            statements.Add(sql);
            sql = "insert into sysvalueset(keyname,mvalue) values('" + EscapeLiteral(keyName) + "','" + EscapeLiteral(mValue) + "')";
            statements.Add(sql);
            return DbUtil.GetInstance.Command(statements);
        }

        private static string EscapeLiteral(string value)
        {
            // A null input is written as an empty literal, so a null mValue is stored as "".
            if (value == null)
            {
                return "";
            }
            // Doubling quotes keeps the text inside the SQL literal, for example a'b becomes a''b.
            return value.Replace("'", "''");
        }
    }
}
