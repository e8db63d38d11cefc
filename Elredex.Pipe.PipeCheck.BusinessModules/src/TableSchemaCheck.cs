/*
 * Checks that a table in the pipe database has the columns and column properties defined for its
 * table type in the system database, writing each finding into a shared ResultRecordSet. Check and
 * CheckSurveyArea both write a time line and a heading line. If the table is absent they record a
 * 表不存在 error and stop; otherwise they load the expected FieldDefColl through the system
 * connection, read the actual column schema through the pipe connection, and compare the two with
 * CompareFields, CompareField and CompareFieldProperty. Each run ends with an empty separator
 * line. The public methods first store the table name, table type and point flag in fields, which
 * the private compare methods then read.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 主要来进行表的检查工作，进行表的结构的相关判断
    /// </summary>
    public class TableSchemaCheck
    {

        public TableSchemaCheck(OleDbConnection SysConn,OleDbConnection PipeConn,
            ref ResultRecordSet ResultRecordSet)
        {
            // Only stores the two connections and the result set; nothing is queried until Check
            // or CheckSurveyArea runs.
            m_SysConn = SysConn;
            m_PipeConn = PipeConn;
            m_ResultRecordSet = ResultRecordSet;
            m_DbUtil = new DbUtil();
        }

        public void Check(string TableName,string TableType,bool IsPoint,
            ref bool bResult)
        { 
            m_TableName = TableName;
            m_TableType = TableType;
            m_IsPoint = IsPoint;
            // Set to false first, so the early return for a missing table reports failure.
            bResult = false;

            // This class passes -1 as the first argument on every line it writes. The last
            // argument is true only on lines that report a problem.
            m_ResultRecordSet.Add(-1, "检查时间：" + DateTime.Now.ToString(),"","","",
                "","",this.m_IsPoint,false);
            m_ResultRecordSet.Add(-1, "检查项目：【" + m_TableName + "】的表结构", "", "", "", 
                "", "", this.m_IsPoint, false);

            if (!m_DbUtil.TableExists(m_PipeConn, m_TableName))
            {
                m_ResultRecordSet.Add(-1, "", "", "", "", "表不存在","", this.m_IsPoint, true);
                // An empty line ends the block, as at the end of a completed check.
                m_ResultRecordSet.Add(-1, "", "", "", "", "", "", this.m_IsPoint, false);
                return;
            }

            FieldDefColl pFieldDefColl = new FieldDefColl();
            pFieldDefColl.Fill(m_TableType, m_SysConn);

            DataTable pDataTable = new DataTable(m_TableName);
            // The table name is wrapped in brackets so the query also works for names with spaces
            // or reserved words.
            OleDbDataAdapter pDataAdapter = new OleDbDataAdapter("Select * from [" + m_TableName + "]", this.m_PipeConn);
            // FillSchema with SchemaType.Mapped loads only column metadata, such as type,
            // nullability, uniqueness and maximum length, not rows.
            pDataAdapter.FillSchema(pDataTable, SchemaType.Mapped);
            pDataAdapter.Dispose();

            // True only when every expected field exists and matches.
            bResult = this.CompareFields(pFieldDefColl, pDataTable.Columns);

            m_ResultRecordSet.Add(-1, "", "", "", "", "", "", this.m_IsPoint, false);
        }
        /// <summary>
        /// 检查调查区域字段信息
        /// </summary>
        /// <param name="TableType">表类型编码</param>
        /// <param name="SurveyAreaTable">调查区域表名</param>
        /// <param name="bResult">返回值</param>
        public void CheckSurveyArea(string TableType , ref string SurveyAreaTable , ref bool bResult)
        {
            bResult = false;
            m_TableType = TableType;
            // Survey-area results are always written as point results.
            m_IsPoint = true;

            m_TableName = SurveyAreaTable;

            m_ResultRecordSet.Add(-1, "检查时间：" + DateTime.Now.ToString(), "", "", "", "","",
                this.m_IsPoint, false);
            m_ResultRecordSet.Add(-1, "检查项目：【" + m_TableName + "】的表结构", "", "", "", 
                "", "", this.m_IsPoint, false);

            if (!m_DbUtil.TableExists(m_PipeConn, m_TableName))
            {
                m_ResultRecordSet.Add(-1, "", "", "", "", "表不存在","", this.m_IsPoint, true);
                m_ResultRecordSet.Add(-1, "", "", "", "", "", "", this.m_IsPoint, false);
                return;
            }

            //表存在时，返回表名称
            SurveyAreaTable = m_TableName;

            FieldDefColl pFieldDefColl = new FieldDefColl();
            pFieldDefColl.Fill(m_TableType, m_SysConn);

            DataTable pDataTable = new DataTable(m_TableName);
            OleDbDataAdapter pDataAdapter = new OleDbDataAdapter("Select * from [" + m_TableName + "]", this.m_PipeConn);
            pDataAdapter.FillSchema(pDataTable, SchemaType.Mapped);
            pDataAdapter.Dispose();

            bResult = this.CompareFields(pFieldDefColl, pDataTable.Columns);

            m_ResultRecordSet.Add(-1, "", "", "", "", "", "", this.m_IsPoint, false);
        }

        #region 私有方法
        //对表中的单个字段进行检查
        private bool CompareField(FieldDef field, DataColumnCollection cols)
        {
            DataColumn col = null;
            // A field missing from the table reports its expected name and skips the property
            // checks.
            if (!cols.Contains(field.Name))
            {
                m_ResultRecordSet.Add(-1, "", "", "", "", "找不到字段" + field.Name,
                    "字段的名称应为" + field.Name, this.m_IsPoint, true);
                return false;
            }
            else
            {
                col = cols[field.Name];
                string sError; string sHelp;
                if (!CompareFieldProperty(field, col, out sError, out sHelp))
                {
                    m_ResultRecordSet.Add(-1, "", "", "", "", sError, sHelp, 
                        this.m_IsPoint, true);
                    return false;
                }
                else

                    return true;
            }

        }
        //对单个字段属性进行比较
        private bool CompareFieldProperty(FieldDef field, DataColumn col, out string ErrInfo, out string HelpInfo)
        {
            ErrInfo = "";
            HelpInfo = "";

            // Properties are checked in this order and only the first mismatch is reported for
            // each field. A column with both the wrong nullability and the wrong type shows only
            // the nullability error.
            if (field.CanNull != col.AllowDBNull)
            {
                if (field.CanNull)
                {
                    // Here the definition allows null but the column does not, so the message says
                    // the field cannot be null and the help says it should allow null.
                    ErrInfo = "【" + field.Name + "】字段不能为空";
                    HelpInfo = "应该是可以为空";
                    return false;
                }
                else
                {
                    ErrInfo = "【" + field.Name + "】字段可以为空";
                    HelpInfo = "应该是不能为空";
                    return false;
                }
            }
            else if (field.Unique != col.Unique)
            {
                if (col.Unique)
                {
                    ErrInfo = "【" + field.Name + "】字段为唯一字段";
                    HelpInfo = "应该是不为唯一值字段";
                    return false;
                }
                else
                {
                    ErrInfo = "【" + field.Name + "】字段为不唯一字段类型";
                    HelpInfo = "应该是为唯一值字段";
                    return false;
                }
            }
            else if (field.Length != col.MaxLength 
                && col.MaxLength != field.Length
                && field.Type.IndexOf("String")>=0)
            {
                ErrInfo = "【" + field.Name + "】字段的长度是" + col.MaxLength;
                
                HelpInfo = "应该是" + field.Length;
                return false;
            }
            else if (field.Type != col.DataType.ToString())
            {
                ErrInfo = "【" + field.Name + "】字段的类型是" + col.DataType.ToString();
                HelpInfo = "应该是" + field.Type;
                return false;
            }

            return true;
        }
        //对表中的字段进行比较
        private bool CompareFields(FieldDefColl fields, DataColumnCollection cols)
        {
            bool re = true;

            // A table with no columns produces one error and no per-field lines.
            if (cols.Count < 1)
            {
                m_ResultRecordSet.Add(-1, "", "", "", "", "该表没有字段","",
                    this.m_IsPoint, true);
                return false;
            }

            foreach (FieldDef field in fields)
            {
                // The non-short-circuit & keeps checking every field after a failure. For fields A
                // matching, B missing and C with the wrong type, re goes true, false, false, and
                // two error lines are recorded.
                re = re & CompareField(field, cols);
            } 

            return re;

        }
        //将系统的数据类型转化成简单类型名
        private string ConvertSystemDataType(string type)
        {
            // Every integer, floating-point and decimal type name maps to "number"; any other name
            // falls to the default text.
            switch (type)
            {
                case "System.String":
                    return "text";
                case "System.DateTime":
                    return "date";
                case "System.Boolean":
                    return "bool";
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                case "System.Single":
                case "System.Double":
                case "System.Decimal":
                    return "number";
                default:
                    return "未知类型";
            }
        } 
        #endregion

        #region 私有成员
        /// <summary>
        /// The public methods overwrite these fields on each call, and the private compare methods
        /// read them.
        /// </summary>
        private DbUtil m_DbUtil;
        private bool m_IsPoint;
        private OleDbConnection m_PipeConn;
        private ResultRecordSet m_ResultRecordSet;
        private OleDbConnection m_SysConn;
        private string m_TableName;
        private string m_TableType; 
        #endregion
    }
}
