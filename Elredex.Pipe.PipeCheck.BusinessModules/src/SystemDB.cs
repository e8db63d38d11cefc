/*
 * Opens and closes the system definition Access database, and exposes its connection together with
 * a ready flag. The path comes from the constructor, or by default from sysdata\CheckSystem.mdb
 * under the application's startup folder. Open checks that the file exists, opens it through
 * DbUtil and sets Ready from the reported success. Close shuts the connection and clears the path
 * and the flag.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    #region Class SystemDB -- 系统定义库
    /// <summary>
    /// Class SystemDB -- 系统定义库
    /// </summary>
    public class SystemDB
    {
        private bool m_bReady;
        private OleDbConnection m_Conn;
        private string m_MdbPath;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SystemDB()
        {
            this.m_bReady = false;
            this.m_MdbPath = "";
            this.m_Conn = null;
            this.m_MdbPath = Application.StartupPath + "\\sysdata\\CheckSystem.mdb";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="MdbPath">系统定义库路径</param>
        public SystemDB(string MdbPath)
        {
            this.m_bReady = false;
            this.m_MdbPath = "";
            this.m_Conn = null;
            this.m_MdbPath = MdbPath;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Close clears the path as well, so a later Open on the same object shows the
            // missing-file message and leaves Ready false.
            this.m_bReady = false;
            this.m_MdbPath = "";
            try
            {
                // Nothing to close if Open never created a connection.
                if (this.m_Conn != null)
                {
                    this.m_Conn.Close();
                    this.m_Conn.Dispose();
                }
            }
            catch (OleDbException exc)
            {
                // Only OleDbException is caught and shown; any other exception propagates to the
                // caller.
                XtraMessageBox.Show(exc.Message, "地下管线监理系统", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 打开
        /// </summary>
        public void Open()
        {
            bool bConn = false;
            DbUtil aDBUTil = null;
            this.m_bReady = false;
            // A missing file stops here with Ready false and the connection field left as it was.
            if (!System.IO.File.Exists(this.m_MdbPath))
            {
                XtraMessageBox.Show("找不到系统定义数据库或数据库已被打开，请检查！", "地下管线监理系统", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            aDBUTil = new DbUtil();
            this.m_Conn = aDBUTil.OpenDatabase(aDBUTil.CreateMdbConnString(this.m_MdbPath), out bConn);
            // Ready follows the success flag that DbUtil reports for the open.
            this.m_bReady = bConn;
        }

        /// <summary>
        /// 连接方式
        /// </summary>
        public OleDbConnection Connection
        {
            get
            {
                // Null until Open has called DbUtil.OpenDatabase; check Ready before using it.
                return this.m_Conn;
            }
        }

        /// <summary>
        /// 就绪可否
        /// </summary>
        public bool Ready
        {
            get
            {
                return this.m_bReady;
            }
        }
    }
    #endregion
}
