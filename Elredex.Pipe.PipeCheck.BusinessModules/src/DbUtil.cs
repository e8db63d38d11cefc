/*
 * Helpers around OLE DB connections to .mdb files: build a connection string from a file path,
 * open it and report failures in a message box, read a column's .NET type from a table's schema,
 * and check whether a table exists or holds rows. The string from CreateMdbConnString is meant to
 * be passed to OpenDatabase, and the open connection it returns is then passed to the other
 * methods. None of them close the connection they are given, so the caller owns it. Table names
 * are joined into the SQL text exactly as given.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 主要用于数据库的链接和访问
    /// </summary>
    public class DbUtil
    {
        /// <summary>
        /// 创建数据库连接字符串
        /// </summary>
        /// <param name="MdbPath">数据库路径（包括文件名）</param>
        /// <returns></returns>
        public string CreateMdbConnString(string MdbPath)
        {
            // The path is inserted unchanged, so a path such as D:\pipe.mdb gives "...;Data
            // Source=D:\pipe.mdb;".
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MdbPath + ";";
        }

        /// <summary>
        /// 打开数据库
        /// </summary>
        /// <param name="strConn">数据库连接字符串</param>
        /// <param name="bResult">返回是否成功打开</param>
        /// <returns>数据库对象</returns>
        public OleDbConnection OpenDatabase(string strConn, out bool bResult)
        {
            OleDbConnection Conn = null;
            // bResult starts false and becomes true only after Open succeeds, so a caller can test
            // either the flag or a null return.
            bResult = false;
            try
            {
                Conn = new OleDbConnection(strConn);
                Conn.Open();
                // DoEvents handles pending window messages before the open connection is returned.
                Application.DoEvents();
            }
            catch (OleDbException e)
            {
                // Only OleDbException is caught here. Other exceptions, such as an
                // ArgumentException from a malformed connection string, reach the caller with
                // bResult still false.
                XtraMessageBox.Show(e.Message, "地下管线监理系统", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            bResult = true;
            return Conn;
        }

        /// <summary>
        /// 解析字段
        /// </summary>
        /// <param name="TableName">（管线）表对象</param>
        /// <param name="StanFieldName">国标一级字段名</param>
        /// <param name="SysConn">库内系统表链接</param>
        /// <param name="PipeConn">管线库链接</param>
        /// <param name="FieldName">返回匹配到的字段名</param>
        /// <param name="FieldType">返回字段的类型</param>
        public void ParseField(string TableName, string StanFieldName, OleDbConnection SysConn, OleDbConnection PipeConn, out string FieldName, out string FieldType)
        {
            // These are the defaults: if the column is not found, the standard name is returned
            // unchanged with the type System.String.
            FieldName = StanFieldName;
            FieldType = "System.String";
            DataTable dt = new DataTable(TableName);
            OleDbDataAdapter oleAdp = new OleDbDataAdapter("Select * from " + TableName, PipeConn);
            // FillSchema loads only the column metadata of the select into dt and fetches no rows.
            oleAdp.FillSchema(dt, SchemaType.Mapped);
            oleAdp.Dispose();
            // Column lookup by name in a DataColumnCollection ignores case, so "exp_no" finds
            // "Exp_No", but FieldName is still returned as passed.
            if (dt.Columns[FieldName] != null)
            {
                // This gives the full type name, for example "System.Double" for a double column.
                FieldType = dt.Columns[FieldName].DataType.ToString();
            }
            dt.Dispose();
        }

        /// <summary>
        /// 检查表是否存在
        /// </summary>
        /// <param name="Conn"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool TableExists(OleDbConnection Conn, string TableName)
        {
            bool result = false;
            OleDbCommand cmds = null;
            try
            {
                cmds = new OleDbCommand("Select * from " + TableName, Conn);
                // The query only has to run. Any failure, such as an unknown table, is caught
                // below and read as "table missing".
                cmds.ExecuteScalar();
            }
            catch (System.Exception)
            {
                return result;
            }
            finally
            {
                if (cmds != null)
                {
                    cmds.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// 检查表记录集是否存在
        /// </summary>
        /// <param name="Conn"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool TableRecordsetExists(OleDbConnection Conn, string TableName)
        {
            bool b;
            bool result = false;
            OleDbCommand cmds = null;
            try
            {
                cmds = new OleDbCommand("Select count(*) from " + TableName, Conn);
                // The result is true only when the count is above zero. Any exception, including a
                // missing table, makes the method return false.
                b = (int)cmds.ExecuteScalar() > 0;
            }
            catch (System.Exception)
            {
                return result;
            }
            finally
            {
                if (cmds != null)
                {
                    cmds.Dispose();
                }
            }
            return b;
        }
    }
}
