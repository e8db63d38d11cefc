/*
 * Holds a list of FieldDef entries that Fill builds from the column schema an OLE DB reader
 * reports for a table; Find looks entries up by name and the indexer by position. Fill appends
 * rather than replaces, so filling twice, or for two tables, keeps both sets of columns and Find
 * returns the first entry with a matching name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 字段定义集合类
    /// </summary>
    /// <remarks>
    /// 用于检查整个管线目录字段是否匹配
    /// </remarks>
    public class FieldDefColl : System.Collections.CollectionBase
    {
        /// <summary>
        /// 添加字段定义
        /// </summary>
        /// <param name="Field">字段定义类</param>
        public void Add(FieldDef Field)
        {
            this.InnerList.Add(Field);
        }

        /// <summary>
        /// 查询某个表结构并添加到字段定义集合中
        /// </summary>
        /// <param name="TableType">表名</param>
        /// <param name="Conn">数据库连接</param>
        public void Fill(string TableType, OleDbConnection Conn)
        {
            // The table name is concatenated into the SQL as given, and Conn must already be open
            // for ExecuteReader to succeed.
            OleDbCommand pCmd=new OleDbCommand("Select * from " + TableType, Conn);
            OleDbDataReader pReader=pCmd.ExecuteReader();
            // The SELECT runs only so that GetSchemaTable can describe the result columns; each
            // schema row becomes one FieldDef, in column order.
            DataTable pTable = pReader.GetSchemaTable();

            for(int i=0;i<pTable.Rows.Count;i++)
            {
                string Name = pTable.Rows[i]["ColumnName"].ToString();
                string DataType = pTable.Rows[i]["DataType"].ToString();
                // ColumnSize and the two flags are parsed from their string form, so a schema
                // value whose text is empty or not a number or boolean makes Parse throw and ends
                // the fill with the columns added so far kept.
                int DataSize = Int32.Parse(pTable.Rows[i]["ColumnSize"].ToString());
                bool IsUnique =Boolean.Parse(pTable.Rows[i]["IsUnique"].ToString());
                bool AllowDBNull = Boolean.Parse(pTable.Rows[i]["AllowDBNull"].ToString());
                FieldDef pField = new FieldDef(Name, DataType, DataSize, IsUnique, AllowDBNull);
                Add(pField);

            }

            pReader.Close();
            pReader = null;
            pCmd.Dispose();
        }

        /// <summary>
        /// 查询字段定义集合中是否有指定字段名称的定义存在
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <returns>字段定义</returns>
        public FieldDef Find(string FieldName)
        {
            // Linear scan in insertion order using case-sensitive ordinal string equality; the
            // first match wins and null means no entry has that name.
            foreach (FieldDef pField in this)
            {
                if (pField.Name == FieldName)
                    return pField;
            }
            return null;
        }


        /// <summary>
        /// 字段属性索引
        /// </summary>
        /// <param name="Index">索引</param>
        /// <returns>字段属性</returns>
        public FieldDef this[int Index]
        {
            get
            {
                // An out-of-range Index throws ArgumentOutOfRangeException from the underlying
                // ArrayList, while an entry that is not a FieldDef comes back as null instead of
                // throwing.
                return this.InnerList[Index] as FieldDef;

            }

        }

    }

    

}
