/*
 * Wraps one OLE DB connection to an Access database file, runs SQL through it, and stores named
 * setting values in a sysvalueset2 table. In MDBAccessC, initMdb builds the connection, and each
 * query method opens it first if it is closed, then runs its command or adapter and disposes of
 * it, leaving the connection open for later calls. Most failures are shown in a DevExpress message
 * box and returned as null, false or an empty table. OperateSysValueSet2Class doubles quotes in
 * each value, builds the SQL text, and passes it to DbUtil.GetInstance.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenroZo.Utility
{
    /// <summary>
    /// Call initMdb before any query, because oledb stays null until then. The public oledb field
    /// exposes the same connection that every method here uses.
    /// </summary>
    public class MDBAccessC
    {
        /// <summary>
        /// initMdb overwrites this path before it builds conn_string, so the value set here is
        /// never part of a connection.
        /// </summary>
        private string m_mdbpath = System.Windows.Forms.Application.StartupPath + @"\sysdata\CheckSystem.mdb";
        private string m_pwd = "";
        private string conn_string;
        public OleDbConnection oledb;

        public MDBAccessC()
        {
        }

        /// <summary>
        /// 初始化MDB
        /// </summary>
        /// <param name="mdbpath">数据库路径</param>
        /// <param name="pwd">密码</param>
        public void initMdb(string mdbpath, string pwd)
        {
            m_mdbpath = mdbpath;
            m_pwd = pwd;
            conn_string = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=true;Data Source=" + m_mdbpath + ";Jet OLEDB:Database Password= " + m_pwd;
            // The connection is created here but not opened; db_open opens it later, when it is
            // first needed.
            oledb = new OleDbConnection(conn_string);
        }
        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <returns></returns>
        public bool db_open()
        {
            try
            {
                // Open runs only when the connection exists and is Closed. An already open or a
                // null connection skips Open and still returns true.
                if (oledb != null && oledb.State == System.Data.ConnectionState.Closed) oledb.Open();

                return true;
            }
            catch (Exception e)
            {
                // The provider's error text is shown to the user, and false tells the caller that
                // the connection did not open.
                XtraMessageBox.Show("打开ACCESS数据库出错!" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// 返回某一表的DataTable
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_Data(string SQLString)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter(SQLString, oledb);
            DataTable dt = new DataTable();
            try
            {
                // Fill leaves an already open connection open, so the connection that db_open
                // opened stays open after this call.
                myCommand.Fill(dt);

            }
            catch
            {
                // A Fill error returns null without a message box, unlike the sibling methods, so
                // callers must check for null.
                return null;
            }
            finally { myCommand.Dispose(); }

            return dt;
        }
       /// <summary>
        /// 返回表的结构
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_DataSchema(string SQLString)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbCommand myCommand = new OleDbCommand(SQLString, oledb); OleDbDataReader tmpReader = myCommand.ExecuteReader();
            DataTable tmpTable = new DataTable();
            // GetSchemaTable gives one row for each result column, describing that column, not the
            // data. If it throws, the empty table created above is returned.
            try { tmpTable = tmpReader.GetSchemaTable(); }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally { tmpReader.Dispose(); myCommand.Dispose(); }

            return tmpTable;
        }
        /// <summary>
        /// 返回一DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="strName">数据集名称</param>
        /// <returns></returns>
        public DataSet Get_Set(string SQLString, string Name)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter(SQLString, oledb);
            DataSet myDataSet = new DataSet();
            try
            {
                // The rows go into a DataSet table named Name; on error the method returns null
                // instead of a partly filled set.
                myCommand.Fill(myDataSet, Name);
                return myDataSet;

            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            finally { myCommand.Dispose(); }
        }
        /// <summary>
        /// 执行Sql 语句
        /// </summary>
        /// <param name="strSql"></param>
        public bool Command(string SQLString)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            try
            {
                OleDbCommand myCommand = new OleDbCommand(SQLString, oledb);

                myCommand.CommandType = CommandType.Text;
                myCommand.ExecuteNonQuery();
                myCommand.Dispose();

                // Returns true once the statement runs, whatever number of rows it affected.
                return true;
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// 依次执行多条Sql 语句，遇到出错的语句即停止
        /// </summary>
        /// <param name="al"></param>
        public bool Command(ArrayList al)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbCommand myCommand = new OleDbCommand();

            myCommand.CommandType = CommandType.Text;

            try
            {
                myCommand.Connection = oledb;
                // Statements run in list order on one command with no transaction, so statements
                // that ran before a failing one stay applied. A non-string element fails the
                // foreach cast, is caught, and returns false. An empty list returns true.
                foreach (string strSql in al)
                {
                    myCommand.CommandText = strSql;
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
            finally { myCommand.Dispose(); }
        }

        /// <summary>
        /// 执行SQL语句返回结果集中的首行首列
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public object ExecuteScalar(string strSql)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbCommand myCommand = new OleDbCommand(strSql, oledb);
            try
            {
                // The result is the first column of the first row. It is null when there are no
                // rows and DBNull when the value is null, and because an error also returns null,
                // callers cannot tell an error from an empty result.
                object tmpObject = myCommand.ExecuteScalar();

                return tmpObject;
            }
            catch (Exception e)
            {
                // The failing SQL text is added to the message so the user sees which statement
                // failed.
                XtraMessageBox.Show(e.Message + ":" + strSql, "提示信息");
                return null;
            }
            finally { myCommand.Dispose(); }
        }

        /// <summary>
        /// 指定SchemaType返回一DataTable
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="pType"></param>
        /// <returns></returns>
        public DataTable Get_DtSchema(string SQLString, SchemaType pType)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter(SQLString, oledb);
            DataTable myDataTable = new DataTable();
            try
            {
                // FillSchema loads only column and key definitions, not rows. pType decides
                // whether the adapter's table mappings apply. On error, the empty table is
                // returned.
                myCommand.FillSchema(myDataTable, pType);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally { myCommand.Dispose(); }

            return myDataTable;
        }

        /// <summary>
        /// 检测是否有记录
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public bool HasRows(string SQLString)
        {
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbCommand cmd = new OleDbCommand(SQLString, oledb);
            OleDbDataReader myReader = cmd.ExecuteReader();
            // Only whether a first row exists is checked; no rows are read, and the reader and
            // command are disposed on both paths.
            if (myReader.HasRows)
            {
                cmd.Dispose();
                myReader.Dispose();
                return true;
            }
            else
            {
                cmd.Dispose();
                myReader.Dispose();
                return false;
            }
        }

        /// <summary>
        /// 检测某个表是否存在且有记录，如果是返回true，否则返回false
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        #region

        public bool TableRecordsetExists(string TableName)
        {
            bool tTag = false;
            if (oledb == null || oledb.State == System.Data.ConnectionState.Closed) db_open();
            OleDbCommand myCommand = new OleDbCommand("Select count(*) from " + TableName, oledb);
            try
            {
                Object myObject = myCommand.ExecuteScalar();
                // Returns true only when count(*) is above zero. A missing table makes the query
                // throw, and a result that is not Int32 fails the cast; both are caught, so they
                // give false, the same as an empty table.
                return (Int32)myObject > 0 ? true : false;
            }
            catch
            {
                return tTag;
            }
            finally
            {
                if (myCommand != null) myCommand.Dispose();
            }
        }
        #endregion

    }

    /// <summary>
    /// Keeps one value for each combination of keyname, sysname and username in the sysvalueset2
    /// table.
    /// </summary>
    public class OperateSysValueSet2Class
    {
        public static string get_SysValueSet(string keyName, string SysName, string UserName)
        {
            string strSQL = "select mvalue from sysvalueset2  where  keyname='" + EscapeSql(keyName) + "' and sysname='" + EscapeSql(SysName) + "' and username='" + EscapeSql(UserName) + "'";
            DataTable dt = DbUtil.GetInstance.GetDBTable(strSQL);
            // Returns the string "False" when no row matches or the value is null, so a missing
            // setting reads the same as a stored "False". Only the first matching row is used.
            if (dt == null || dt.Rows.Count == 0) return "False";
            if (dt.Rows[0].ItemArray[0] == null || dt.Rows[0].ItemArray[0] == System.DBNull.Value) return "False";
            return dt.Rows[0].ItemArray[0].ToString();
        }
        public static bool set_SysValueSet(string keyName, string SysName, string UserName, string DESCRIBE, string mValue)
        {
            ArrayList al = new ArrayList();
            // Delete then insert replaces any earlier rows for this key, system and user
            // combination with the new value. Both statements go to DbUtil.GetInstance.Command
            // together, in this order, and its result is returned.
            string DeleteValueSet = "delete from sysvalueset2 where keyname='" + EscapeSql(keyName) + "' and sysname='" + EscapeSql(SysName) + "' and username='" + EscapeSql(UserName) + "'";
            al.Add(DeleteValueSet);
            string InsertValueSet = "insert into sysvalueset2(keyname,mvalue,sysname,username,DESCRIBE) values('" + EscapeSql(keyName) + "','" + EscapeSql(mValue) + "','" + EscapeSql(SysName) + "','" + EscapeSql(UserName) + "','" + EscapeSql(DESCRIBE) + "')";
            al.Add(InsertValueSet);
            return DbUtil.GetInstance.Command(al);
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its SQL string literal, so it's becomes
            // it''s. A null value becomes an empty literal.
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
