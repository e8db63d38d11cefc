/*
 * Compares the columns of a table in the pipe database with the field definitions kept in the
 * system database for a table type, and writes each finding into the result record set. Check and
 * CheckSurveyArea each write a time row and an item row. If the table is missing they record
 * "表不存在". Otherwise they load the definitions through FieldDefColl.Fill and the real column schema
 * through an adapter, then pass both to CompareFields. CompareFields calls CompareField for each
 * defined field, which calls CompareFieldProperty, and each mismatch becomes one error row. The
 * table name and type fields are overwritten by every check call, so one instance checks tables
 * one after another.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    #region Class NewTableSchemaCheck -- 表结构
    /// <summary>
    /// Class NewTableSchemaCheck -- 表结构
    /// </summary>
    public class NewTableSchemaCheck
    {
        private DbUtil m_DbUtil;
        private OleDbConnection m_PipeConn;
        private NewResultRecordSet m_ResultRecordSet;
        private OleDbConnection m_SysConn;
        /// <summary>
        /// Name and system table type of the table being checked; set at the start of Check or
        /// CheckSurveyArea and read by the comparison steps.
        /// </summary>
        private string m_TableName;
        private string m_TableType;
        private string TypeValue; //管线1，管沟2，注记3


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="SysConn">系统数据库的连接字符串</param>
        /// <param name="PipeConn">管线数据库的链接字符串</param>
        /// <param name="ResultRecordSet">检查结果记录集</param>
        public NewTableSchemaCheck(OleDbConnection SysConn, OleDbConnection PipeConn, ref NewResultRecordSet ResultRecordSet)
        {
            this.m_SysConn = SysConn;
            this.m_PipeConn = PipeConn;
            // Every header, error and separator row written by later checks is appended through
            // this field.
            this.m_ResultRecordSet = ResultRecordSet;
            this.m_DbUtil = new DbUtil();
        }


        /// <summary>
        /// 检查数据库表结构
        /// </summary>
        /// <param name="TableName">被检查的表名</param>
        /// <param name="TableType">表类型 系统数据库中的表类型名称 管点表 管线表 管点注记表 管线注记表 管点辅助线表 管线辅助线表</param>
        /// <param name="TypeValue">类型值 1管线 2管沟 3注记</param>
        /// <param name="bResult">为True 时，表示表结构与系统数据库中定义的一致</param>
        public void Check(string TableName, string TableType, string TypeValue , ref bool bResult)
        {
            this.m_TableName = TableName;
            this.m_TableType = TableType;

            string strPolType = TypeValue; //1管线 2管沟 3注记
            // Starts as false, so a missing table leaves the result false.
            bResult = false;
            // Two header rows open this table's section; their last argument is false, while the
            // error rows below pass true.
            this.m_ResultRecordSet.Add(-1, "检查时间：" + DateTime.Now.ToString(), "", "", "", "", "", strPolType, false);
            this.m_ResultRecordSet.Add(-1, "检查项目：【" + this.m_TableName + "】的表结构", "", "", "", "", "", strPolType, false);
            if (!this.m_DbUtil.TableExists(this.m_PipeConn, this.m_TableName))
            {
                // A missing table becomes one error row followed by a blank row that closes the
                // section, and no field comparison is made.
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "表不存在", "", strPolType, true);
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "", "", strPolType, false);
            }
            else
            {
                //从系统数据库中获取表的定义信息
                FieldDefColl aFieldDefs = new FieldDefColl();
                // Definitions are looked up by table type, not by table name, so every table of
                // one type is held to the same field list.
                aFieldDefs.Fill(this.m_TableType, this.m_SysConn);
                //首先，得到管线库中该表的结构
                DataTable aTable = new DataTable(this.m_TableName);
                OleDbDataAdapter aAdapter = new OleDbDataAdapter("Select * from " + this.m_TableName, this.m_PipeConn);
                // FillSchema reads only column metadata into aTable, not rows; the nullability,
                // uniqueness, maximum length and data type it sets on each DataColumn are what
                // CompareFieldProperty tests.
                aAdapter.FillSchema(aTable, SchemaType.Mapped);
                aAdapter.Dispose();
                //对比
                bResult = this.CompareFields(aFieldDefs, aTable.Columns);
                // Blank row that ends this table's section in the record set.
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "", "", strPolType, false);
            }
        }
        /// <summary>
        /// 检查测区信息表 结构
        /// </summary>
        /// <param name="TableType">表类型 系统数据库中的表类型名称，同时作为被检查的表名</param>
        /// <param name="SurveyAreaTable">存在时返回测区表名，否则为空</param>
        /// <param name="bResult">为True 时，表示表结构与系统数据库中定义的一致</param>
        public void CheckSurveyArea( string TableType, ref string SurveyAreaTable, ref bool bResult)
        {
            bResult = false;
            this.m_TableType = TableType;
            // Survey area rows are tagged with type "1" in this method.
            string strPolType = "1"; //1管线 2管沟 3注记
            SurveyAreaTable = "";
            // The type name is also used as the table name, so the table looked for in the pipe
            // database must be named exactly like its system table type.
            this.m_TableName = TableType;
            this.m_ResultRecordSet.Add(-1, "检查时间：" + DateTime.Now.ToString(), "", "", "", "", "", strPolType, false);
            this.m_ResultRecordSet.Add(-1, "检查项目：【" + this.m_TableName + "】的表结构", "", "", "", "", "", strPolType, false);
            if (!this.m_DbUtil.TableExists(this.m_PipeConn, this.m_TableName))
            {
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "表不存在", "", strPolType, true);
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "", "", strPolType, false);
            }
            else
            {
                // The ref argument receives the table name only once the table is known to exist;
                // if the table is missing it keeps the empty string set above.
                SurveyAreaTable = this.m_TableName ;
                //从系统数据库中获取表的定义信息
                FieldDefColl aFieldDefs = new FieldDefColl();
                aFieldDefs.Fill(this.m_TableType, this.m_SysConn);
                //首先，得到管线库中该表的结构
                DataTable aTable = new DataTable(this.m_TableName);
                OleDbDataAdapter aAdapter = new OleDbDataAdapter("Select * from " + this.m_TableName, this.m_PipeConn);
                aAdapter.FillSchema(aTable, SchemaType.Mapped);
                aAdapter.Dispose();
                //对比
                bResult = this.CompareFields(aFieldDefs, aTable.Columns);
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "", "", strPolType, false);
            }
        }

        /// <summary>
        /// 比较字段定义
        /// </summary>
        /// <param name="field">字段的物理描述</param>
        /// <param name="cols">字段的实际描述</param>
        /// <returns></returns>
        private bool CompareField(FieldDef field, DataColumnCollection cols)
        {
            DataColumn col = null;
            // A defined field with no column of that name is reported as missing, and its
            // properties are not checked.
            if (!cols.Contains(field.Name))
            {
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "找不到字段" + field.Name, "字段的名称应为" + field.Name, "1", true);
                return false;
            }
            col = cols[field.Name];
            string strError;
            string strHelp;
            // Only one property mismatch per field is recorded, because CompareFieldProperty
            // returns at the first failing test.
            if (!this.CompareFieldProperty(field, col, out strError, out strHelp))
            {
                this.m_ResultRecordSet.Add(-1, "", "", "", "", strError, strHelp, "1", true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 比较字段属性
        /// </summary>
        /// <param name="field"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        private bool CompareFieldProperty(FieldDef field, DataColumn col, out string ErrInfo, out string HelpInfo)
        {
            ErrInfo = "";
            HelpInfo = "";
            // Tests run in a fixed order: nullability, uniqueness, string length, then type. The
            // first mismatch sets the texts and returns false, so a column that is wrong on
            // several points is reported for the earliest one only.
            if (field.CanNull != col.AllowDBNull)
            {
                // ErrInfo states what the column is and HelpInfo what the definition asks for; in
                // this branch the definition allows null but the column does not.
                if (field.CanNull)
                {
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
            if (field.Unique != col.Unique)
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
            // Length is compared only when the defined type name contains "String", since
            // DataColumn.MaxLength is -1 for other types. For example, Type "System.String" with
            // Length 20 and a MaxLength of 50 gives "…的长度是50" with help "应该是20".
            if (field.Length != col.MaxLength && field.Type.IndexOf("String") >= 0)
            {
                ErrInfo = "【" + field.Name + "】字段的长度是" + col.MaxLength;
                HelpInfo = "应该是" + field.Length;
                return false;
            }
            // The defined type must equal the full .NET type name of the column, such as
            // "System.Int32"; "Int32" alone does not match.
            if (field.Type != col.DataType.ToString())
            {
                ErrInfo = "【" + field.Name + "】字段的类型是" + col.DataType.ToString();
                HelpInfo = "应该是" + field.Type;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 比较字段属性集合
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="cols"></param>
        /// <returns></returns>
        private bool CompareFields(FieldDefColl fields, DataColumnCollection cols)
        {
            bool bResult = true;
            // A table whose schema yields no columns is reported once, and no field is compared.
            if (cols.Count < 1)
            {
                this.m_ResultRecordSet.Add(-1, "", "", "", "", "该表没有字段", "", "1", true);
                return false;
            }
            foreach (FieldDef field in fields)
            {
                    // &= runs CompareField for every field even after a failure, so all missing or
                    // wrong fields are recorded; columns that have no definition are never
                    // reported.
                    bResult &= this.CompareField(field, cols);
            }
            return bResult;
        }

        /// <summary>
        /// 将系统中定义的类型转化为规范中的类型描述
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string ConvertSystemDataType(string type)
        {
            // Maps a .NET type name to a short spec term: "System.String" gives "text",
            // "System.Int32" or "System.Double" give "number", and any name not listed gives
            // "未知类型".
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



    }
    #endregion
}
