/*
 * Loads the system database's special parameter table into memory and answers name lookups from
 * it. GetInstance is a shared instance created when the class is first used; its constructor opens
 * a SystemDB connection and fills m_DataBaseIDTab, which GetBaseIDName filters in memory.
 * GetMarkName, GetTable and GetTableName query the same connection directly, and the first and
 * last cache their results in fields exposed by properties.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 规则库管理
    /// </summary>
    public class PipeParamConfig
    {
        private DataTable m_DataBaseIDTab;
        private DataTable m_DataTableDT;
        private DataTable m_MarkTableDT;
        /// <summary>
        /// Connection taken from SystemDB after it is opened in the constructor. Nothing in this
        /// class closes it.
        /// </summary>
        public OleDbConnection SysConn = null;
        SystemDB m_SysDB = null;


        /// <summary>
        /// Built during type initialization, so a failure in SystemDB.Open surfaces as a
        /// TypeInitializationException on first access. The constructor is public, so any other
        /// instance opens its own SystemDB.
        /// </summary>
        public static readonly PipeParamConfig GetInstance = new PipeParamConfig();

        public PipeParamConfig()
        {
            m_SysDB = new SystemDB();
            m_SysDB.Open();
            SysConn = m_SysDB.Connection;
            InitTab();
        }

        /// <summary>
        /// 获得管线要素类名称
        /// </summary>
        public string GetBaseIDName(string BaseIDStr, string WhereCaseField)
        {
            // Filters the cached table: 目标参数 must equal the upper-cased key and 描述 must equal
            // WhereCaseField exactly. Example: ("Point", "管点标识") builds the filter 目标参数='POINT'
            // and 描述='管点标识'. A match returns its 源参数; otherwise the result is "Point" itself.
            string strResult = null;
            bool bfinded = false;

            //查找是否存在该类型
            DataRow[] selectedRows
                = m_DataBaseIDTab.Select(
                    "目标参数='" + BaseIDStr.ToUpper() + "' and 描述='" + WhereCaseField + "'");
            // If several rows match, the first row returned by Select is used.
            if (selectedRows.Length >= 1)
            {
                //该类型存在
                bfinded = true;
                strResult = selectedRows[0]["源参数"].ToString();
            }
            if (bfinded)
            {
                return strResult;
            }
            else
            {
                //不在参数对照表中
                return BaseIDStr;
            }
        }

        /// <summary>
        /// 根据标识获得名称
        /// </summary>
        /// <param name="MarkStr"></param>
        /// <returns></returns>
        public string GetMarkName(string MarkStr)
        {
            string sql;
            OleDbDataAdapter odt;
            DataSet ds;
            // MarkStr is bound to the positional ? parameter. A null value becomes DBNull, which
            // matches no row under SQL comparison rules.
            sql = "select 源参数 from 特殊参数对照表 where 归类='点线表类型' and 标识=?";
            odt = new OleDbDataAdapter(sql, SysConn);
            odt.SelectCommand.Parameters.AddWithValue("@标识", (object)MarkStr ?? DBNull.Value);
            ds = new DataSet();
            odt.Fill(ds, "table");
            m_MarkTableDT = ds.Tables["table"];
            odt.Dispose();
            ds.Dispose();
            // With no matching row, Rows[0] throws. Otherwise the first row's 源参数 is returned, and
            // the full result stays available through MarkTableDT.
            return m_MarkTableDT.Rows[0][0].ToString();
        }

        /// <summary>
        /// 根据给定sql语句获得查询表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetTable(string sql)
        {
            DataTable dt = new DataTable();
            OleDbDataAdapter odt = new OleDbDataAdapter(sql, SysConn);
            DataSet ds = new DataSet();
            odt.Fill(ds, "table");
            dt = ds.Tables["table"];
            odt.Dispose();
            ds.Dispose();
            return dt;
        }

        /// <summary>
        /// 获得所有管线要素表名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableName()
        {
            // Lists the 源参数 of every row in category 点线表类型 and caches the result for DataTableDT,
            // which stays null until this method is called.
            string sql = "select 源参数 from 特殊参数对照表 where 归类='点线表类型'";
            OleDbDataAdapter odt = new OleDbDataAdapter(sql, SysConn);
            DataSet ds = new DataSet();
            odt.Fill(ds, "table");
            m_DataTableDT = ds.Tables["table"];
            odt.Dispose();
            ds.Dispose();
            return m_DataTableDT;
        }

        /// <summary>
        /// 初始化参数表
        /// </summary>
        private void InitTab()
        {
            try
            {
                string sql = "select * from 特殊参数对照表";
                OleDbDataAdapter odt = new OleDbDataAdapter(sql, SysConn);
                DataSet ds = new DataSet();
                odt.Fill(ds, "table");
                m_DataBaseIDTab = ds.Tables["table"];
                odt.Dispose();
                ds.Dispose();
            }
            catch (Exception ex)
            {
                // A load failure is only shown to the user; m_DataBaseIDTab then stays null.
                XtraMessageBox.Show(ex.Source + " : " + ex.Message);
            }
        }

        public DataTable DataBaseIDTab
        {
            get { return m_DataBaseIDTab; }
        }

        public DataTable DataTableDT
        {
            get { return m_DataTableDT; }
        }

        public DataTable MarkTableDT
        {
            get { return m_MarkTableDT; }
        }
    }
}
