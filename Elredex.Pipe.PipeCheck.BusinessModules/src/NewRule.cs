/*
 * Holds one check rule as a serializable data object and provides a data access module for the
 * rules database. NewRule receives its core values from the constructor or SetValues and exposes
 * them read-only. Help text, link IDs, the parameter, its description, the execution type and the
 * selection flag can be changed later through setters. MDBAccessC is a single shared instance, and
 * its connection string is built from GlobalParamClass.RulesCheckFileDB when that instance is
 * created. Each Command or Get_Data call opens a new connection and runs one SQL text. The static
 * GetFieldValue then reads a value from a table that Get_Data returned.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// Runtime serialization copies every private field, m_Type included, so the RuleExecuteType
    /// type must itself be serializable.
    /// </summary>
    [Serializable]
    public class NewRule
    {
        public NewRule()
        {
            // The default rule has ID -1 and empty strings, with Executed true but Selected false.
            Init();
        }

        public NewRule(int ID, string PipeType, string Fields, string RuleCode, string Parameter, string TypeValue, bool Executed, string Description)
        {
            // This constructor does not run Init, so HelpInfo, LinkIDs and ParameterDescription
            // stay null until their setters are used.
            SetValues(ID, PipeType, Fields, RuleCode, Parameter, TypeValue, Executed, Description);
        }

        void Init()
        {
            m_ID = -1;
            m_PipeTypes = "";
            m_Fields = "";
            m_RuleCode = "";
            m_Parameter = "";
            m_paraDes = "";
            m_LinkIDs = "";
            m_TypeValue = "";
            m_Executed = true;
            m_HelpInfo = "";
            m_Description = "";
            // Unlike SetValues, where Selected copies Executed, this leaves a new rule unselected
            // even though it takes part in checking.
            m_Selected = false;
        }

        /// <summary>
        /// Selected starts equal to Executed, so only rules that take part are ticked at first.
        /// HelpInfo, LinkIDs, the parameter description and Type are set through their properties.
        /// </summary>
        public void SetValues(int ID, string PipeType, string Fields, string RuleCode, string Parameter, string TypeValue, bool Executed, string Description)
        {
            m_ID = ID;
            m_PipeTypes = PipeType;
            m_Fields = Fields;
            m_RuleCode = RuleCode;
            m_Parameter = Parameter;
            m_TypeValue = TypeValue;
            m_Executed = Executed;
            m_Description = Description;
            m_Selected = Executed;
        }

        string m_Description;//规则描述
        bool m_Executed;//是否参加检查
        string m_Fields;//检查的字段
        string m_HelpInfo;//帮助信息
        int m_ID;//规则编码
        string m_LinkIDs;//OpenForm窗口参数
        string m_paraDes;//检查规则参数说明
        string m_Parameter;//检查参数
        string m_PipeTypes;//规则检查的管线类型
        string m_RuleCode;//程序（类）名
        bool m_Selected;//选择状态
        /// <summary>
        /// Neither Init nor SetValues sets this field, so it holds its type's default value until
        /// the Type setter runs.
        /// </summary>
        RuleExecuteType m_Type;//执行类型
        string m_TypeValue;//帮助值

        public string Description
        {
            get { return m_Description; }
        }

        public bool Exectued
        {
            get { return m_Executed; }
        }

        public string Fields
        {
            get { return m_Fields; }
        }

        public string HelpInfo
        {
            get { return m_HelpInfo; }
            set { m_HelpInfo = value; }
        }

        public int ID
        {
            get { return m_ID; }
        }

        public string LinkIDs
        {
            get { return m_LinkIDs; }
            set { m_LinkIDs = value; }
        }

        public string Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        public string ParameterDescription
        {
            get { return m_paraDes; }
            set { m_paraDes = value; }
        }

        public string PipeType
        {
            get { return m_PipeTypes; }
        }

        public string RuleCode
        {
            get { return m_RuleCode; }
        }

        /// <summary>
        /// Selected can be changed freely, while Exectued stays fixed once a constructor or
        /// SetValues has set it.
        /// </summary>
        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        public RuleExecuteType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string TypeValue
        {
            get { return m_TypeValue; }
        }
    }

    /// <summary>
    /// The private constructor and the static GetInstance field give a single shared instance. Its
    /// oledb field is replaced on each db_open call, so it always refers to the connection of the
    /// most recent call.
    /// </summary>
    public class MDBAccessC//数据访问模块
    {
        #region "构造函数"
        public static readonly MDBAccessC GetInstance = new MDBAccessC();
        /// <summary>
        /// 数据库连接对象
        /// </summary>
        private OleDbConnection oledb;

        /// <summary>
        /// This is evaluated once, when GetInstance is created. Persist Security Info=true keeps
        /// any credentials readable in the ConnectionString after the connection is opened.
        /// </summary>
        private string conn_string = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=true;Data Source=" + GlobalParamClass.RulesCheckFileDB;

        private MDBAccessC()
        { }

        #endregion

        #region "执行SQL操作"
        /// <summary>
        /// 执行SQL语句的Insert、Update、Delet等命令
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        public bool Command(string SQLString)
        {
            // If the database cannot be opened, the method returns false without running the SQL,
            // and db_open has already shown its message.
            if (!db_open()) return false;
            try
            {
                OleDbCommand cmdTodo = new OleDbCommand(SQLString, this.oledb);
                cmdTodo.CommandType = System.Data.CommandType.Text;
                // The number of affected rows is discarded, so success means only that no
                // exception was thrown.
                cmdTodo.ExecuteNonQuery();
                cmdTodo.Connection.Close();
                cmdTodo.Dispose();
                return true;
            }
            catch (System.Exception e)
            {
                // SQL errors are shown in a warning box and reported to the caller as false.
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        #endregion

        #region "打开数据库连接"
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        private bool db_open()
        {
            try
            {
                // A new connection object is created on every call instead of reusing the previous
                // one.
                this.oledb = new OleDbConnection(conn_string);
                oledb.Open();
                return true;
            }
            catch
            {
                // Any failure shows the same fixed message, and the exception details are
                // discarded.
                DevExpress.XtraEditors.XtraMessageBox.Show("打开ACCESS数据库出错!", "系统消息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        #endregion

        #region "获取数据"
        public System.Data.DataTable Get_Data(string SQLString)
        {
            // A null return means the database could not be opened. A failed query instead shows
            // an error box and still returns the DataTable, so callers must tell these two cases
            // apart.
            if (!db_open()) return null;
            OleDbDataAdapter da = new OleDbDataAdapter(SQLString, oledb);
            DataTable dt = new DataTable();
            try
            {
                da.Fill(dt);
            }
            catch (System.Exception ee)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ee.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                da.Dispose();
                // The connection is closed in finally whether or not Fill succeeded. Fill works on
                // this already-open connection and leaves it open when it finishes.
                oledb.Close();
            }
            return dt;
        }

        public static string GetFieldValue(System.Data.DataTable dt, string WhereStr, string FieldName)
        {
            // The method returns null for a null or empty table, an empty string when no row
            // matches, and the fixed error text when the column does not exist.
            if (dt == null || dt.Rows.Count == 0) return null;
            // WhereStr uses DataColumn expression syntax, and a null or empty filter selects every
            // row. For example, "ID=3" with two matching rows reads from the first row Select
            // returns.
            System.Data.DataRow[] DataRows = dt.Select(WhereStr);
            if (DataRows != null && DataRows.Length > 0)
            {
                // IndexOf ignores case like the indexer does, and a DBNull value comes back as an
                // empty string through ToString.
                if (dt.Columns.IndexOf(FieldName) > -1)
                    return DataRows[0][FieldName].ToString();
                else
                    return "字段名称错误";
            }
            else
                return "";
        }

        #endregion
    }
}
