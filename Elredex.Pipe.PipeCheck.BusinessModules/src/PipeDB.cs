/*
 * Wraps one OLE DB connection to a database file and shows pipe tables from it. Open builds the
 * connection string from the stored path through DbUtil and, on success, creates the DataSet and
 * sets CheckReady. BrowsePipeData, GetSurveyAreaInfo and Query all use that connection, so Open
 * must run first. BrowsePipeData also needs the grid passed to the two-argument constructor.
 * BrowsePipeData derives a table name from a pipe name and shows that table in the grid, and Query
 * returns any SQL result as a DataTable. Close unbinds the grid and releases the DataSet and the
 * connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;



namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 只读的数据库对象类
    /// </summary>
    public class PipeDB
    {
        /// <summary>
        /// True only between a successful Open and the next Close.
        /// </summary>
        private bool m_bCheckReady;             //数据库是否可用标志变量
        /// <summary>
        /// Only set by the two-argument constructor, and BrowsePipeData requires it.
        /// </summary>
        private GridControl m_BrowseGrid;       //浏览数据库数据的Grid控件
        private OleDbConnection m_Conn;         //数据库连接
        /// <summary>
        /// Created by Open; BrowsePipeData keeps at most one table in it by clearing it before each
        /// fill.
        /// </summary>
        private DataSet m_DataSet;              //数据集

        //数据库文件的存储路径
        private string m_MdbPath;
        private PipeCatalogColl m_PipeColl;        //管线类型集合类的对象
        //PipeDB类的构造函数，只带一个参数，strPath表示数据库文件的路径

        public PipeDB(string strPath)
        {
            m_bCheckReady = false;
            m_MdbPath = "";
            m_Conn = null;
            m_BrowseGrid = null;
            m_DataSet = null;
            m_PipeColl = null;            
            // Nothing is opened here; Open uses this path later.
            m_MdbPath = strPath;
        }
        /// <summary>
        /// 物探管线绘图和入库的数据库类构造函数
        /// </summary>
        public PipeDB(string strPath, GridControl BrowseGrid)
        {
            m_bCheckReady = false;
            m_MdbPath = "";
            m_Conn = null;
            m_BrowseGrid = null;
            m_DataSet = null;
            m_PipeColl = null;
            m_MdbPath = strPath;
            //记录浏览管线数据页面的对象
            m_BrowseGrid = BrowseGrid;
        }

        /// <summary>
        /// BrowseType picks which configured identifier replaces SysConfig.LastMarkStr in the name:
        /// 1 to 6 use the entries under Point, Line, PAnnexe, LAnnexe, PointText and LineText in
        /// that order. Any other value leaves the name as it is once the database identifier has
        /// been removed.
        /// </summary>
        public void BrowsePipeData(string PipeName, int BrowseType)
        {
            string strTemp = "";
            string strSelect;
            OleDbDataAdapter cmd = null;

            // When a database identifier is configured, every occurrence of it is removed from the
            // pipe name.
            if (!string.IsNullOrEmpty(PipeParamConfig.GetInstance.GetBaseIDName("_GX", "数据库标识")))
                strTemp = PipeName.Replace(PipeParamConfig.GetInstance.GetBaseIDName("_GX", "数据库标识") ?? "", "");
            else strTemp = PipeName;

            // For example, with BrowseType 1 a name ending in LastMarkStr ends instead in the
            // configured point identifier, and that result becomes the table name.
            if (BrowseType == 1)
            {
                strTemp = strTemp.Replace(SysConfig.LastMarkStr ?? "", PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识")
                    );
            }
            if (BrowseType == 2)
            {
                strTemp = strTemp.Replace(SysConfig.LastMarkStr ?? "", PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识")
                    );
            }
            if (BrowseType == 3)
            {
                strTemp = strTemp.Replace(SysConfig.LastMarkStr ?? "", PipeParamConfig.GetInstance.GetBaseIDName("PAnnexe", "管点辅助点")
                    );
            }
            if (BrowseType == 4)
            {
                strTemp = strTemp.Replace(SysConfig.LastMarkStr ?? "", PipeParamConfig.GetInstance.GetBaseIDName("LAnnexe", "管线辅助线")
                    );
            }
            if (BrowseType == 5)
            {
                strTemp = strTemp.Replace(SysConfig.LastMarkStr ?? "", PipeParamConfig.GetInstance.GetBaseIDName("PointText", "管点注记")
                    );
            }
            if (BrowseType == 6)
            {
                strTemp = strTemp.Replace(SysConfig.LastMarkStr ?? "", PipeParamConfig.GetInstance.GetBaseIDName("LineText", "管线注记")
                    );
            }

            ((GridView)m_BrowseGrid.MainView).Columns.Clear();
            // The derived name is placed directly into the SQL and also names the filled
            // DataTable, which DataMember selects below.
            strSelect = "Select * from " + strTemp;
            try
            {
                // Clearing first leaves only the newly browsed table in the DataSet.
                m_DataSet.Tables.Clear();
                cmd = new OleDbDataAdapter(strSelect, m_Conn);
                cmd.Fill(m_DataSet, strTemp);
                cmd.Dispose();

            }
            catch (OleDbException  e)
            {
                // A database error is only reported, and the method goes on to bind the grid to
                // whatever the DataSet then holds.
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, "浏览管线数据", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            m_BrowseGrid.MainView.RefreshData();
            // The grid gets a copy, so the next browse's Tables.Clear on m_DataSet does not empty
            // what is already shown.
            m_BrowseGrid.DataSource = m_DataSet.Copy();
            m_BrowseGrid.DataMember = strTemp;

            ((GridView)m_BrowseGrid.MainView).BestFitColumns();
            m_BrowseGrid.MainView.RefreshData(); 
        }


        /// <summary>
        /// Unbinds the grid before the DataSet is disposed. The path is reset to empty, so
        /// DatabasePath then returns empty and a later Open would use an empty path.
        /// </summary>
        public void Close()
        {
            m_bCheckReady = false;
            m_MdbPath = "";
            if (m_BrowseGrid != null)
            {
                this.m_BrowseGrid.DataSource = null;
                this.m_BrowseGrid.DataMember = "";
            }

            try
            {
                if (m_DataSet != null)
                {
                    m_DataSet.Clear();
                    m_DataSet.Dispose();
                }
                if (m_Conn != null)
                {
                    m_Conn.Close();
                    m_Conn.Dispose();
                }
            }
            catch (OleDbException ex)
            {
                // Errors while releasing are shown to the user rather than thrown.
                XtraMessageBox.Show(ex.Message, "地下管线检查系统", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads only the first row of the given table and takes the four column names from
        /// configuration. Returns an unfilled SurveyAreaInfo when the table has no rows. Returns
        /// null when anything throws, such as a missing column or no usable connection.
        /// </summary>
        public SurveyAreaInfo GetSurveyAreaInfo(string SurveyAreaTable)
        {
            try
            {
                string rAreaNo = PipeParamConfig.GetInstance.GetBaseIDName ("Area_No", "测区编号");
                string rSurDate = PipeParamConfig.GetInstance.GetBaseIDName("Sur_Date", "测量时间");
                string rDbDate = PipeParamConfig.GetInstance.GetBaseIDName("Db_Date", "入库时间");
                string rECode = PipeParamConfig.GetInstance.GetBaseIDName("E_Code", "测量单位编号");
                SurveyAreaInfo retValue = new SurveyAreaInfo();

                string strSQL = "Select * from " + SurveyAreaTable;
                OleDbCommand MyCommand = new OleDbCommand(strSQL, this.m_Conn);
                OleDbDataReader rs = MyCommand.ExecuteReader();

                try
                {
                    if (rs.Read())
                    {
                        retValue.FillInfo(rs[rAreaNo ?? ""].ToString(), rs[rSurDate ?? ""].ToString(), rs[rDbDate ?? ""].ToString(), rs[rECode ?? ""].ToString());
                    }
                }
                finally
                {
                    // The reader is closed even when a column lookup or FillInfo throws; that
                    // exception then reaches the outer catch.
                    rs.Close();
                    rs = null;
                    MyCommand.Dispose();
                }

                return retValue;
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// DbUtil reports success through connected. On failure CheckReady stays false and
        /// m_DataSet is left as it was.
        /// </summary>
        public void Open()
        {
            bool connected = false;
            
            m_bCheckReady = false;

            DbUtil conn_db = new DbUtil();

            m_Conn = conn_db.OpenDatabase(conn_db.CreateMdbConnString(m_MdbPath),out connected);

            if (connected )
            {
                m_DataSet = new DataSet("Pipe");
                if (m_BrowseGrid != null)
                {
                    // The grid is bound to the still empty DataSet until BrowsePipeData rebinds
                    // it.
                    m_BrowseGrid.DataSource = m_DataSet;
                }
                m_bCheckReady = true;
            }
        }

        /// <summary>
        /// Opens m_Conn when it is not already open, so Open must have created it. OleDb errors are
        /// rethrown as a plain Exception that carries only the message. The result is the first
        /// table of the filled set, named ds.
        /// </summary>
        public DataTable Query(string sql)
        {
            DataSet ds = new DataSet();
            try
            {
                if (m_Conn.State != ConnectionState.Open)
                {
                    m_Conn.Open();
                }
                OleDbDataAdapter da = new OleDbDataAdapter(sql, m_Conn);
                da.Fill(ds, "ds");
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
            return ds.Tables[0];
        }

        public bool CheckReady{get {return m_bCheckReady;}}

        public OleDbConnection Connection{get { return m_Conn; }}


        public string DatabasePath { get { return this.m_MdbPath; } }
        
        public PipeCatalogColl PipeCollection { get { return this.m_PipeColl; } }
        
    }
}
