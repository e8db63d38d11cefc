/*
 * Reads Excel workbooks through OLE DB into ADO.NET tables. Both readers choose a provider
 * connection string from the file extension and then run a "select * from [name$]" query.
 * ExcelToDataTable fills one table from a single named sheet. EcxelToDataset lists the workbook's
 * sheets from the provider's schema, fills one DataSet table per sheet, and then strips fully
 * blank rows from each table through RemoveEmpty. A missing file raises an exception before any
 * connection is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace Elredex.Pipe.BaseBusiness
{
    public class ExcelHandler
    {
        #region Excel导入成数据集

        /// <summary>
        /// 将Excel文件导入成为数据集
        /// </summary>
        /// <param name="pathName">Excel文件名（文件路径）</param>
        /// <param name="sheetName">Excel文件中工作表名</param>
        /// <returns></returns>
        public static DataTable ExcelToDataTable(string pathName, string sheetName)
        {
            DataTable dt = new DataTable();
            string connString = string.Empty;
            // A null or empty sheet name falls back to "Sheet1", so the query below reads
            // [Sheet1$].
            if (string.IsNullOrEmpty(sheetName))
            {
                sheetName = "Sheet1";
            }
            FileInfo finfo = new FileInfo(pathName);
            if (!finfo.Exists)
            {
                throw new Exception("文件不存在");
            }
            string extension = finfo.Extension;
            //若该属性（HDR）设置为 Yes，则将会把第一行视为包含了列名，而不是从数据中读取。
            switch (extension.ToLowerInvariant())
            {
                case ".xls":
                    connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathName + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
                    break;
                case ".xlsx":
                    connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + pathName + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1;'";
                    break;
                // Any other extension is opened with the Jet provider; the extension is compared
                // without regard to case.
                default:
                    connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathName + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
                    break;
            }



            OleDbConnection myConn = new OleDbConnection(connString);
            //通过连接字符串执行sql语句，将结果映射到myData 表。
            OleDbDataAdapter myData = new OleDbDataAdapter(string.Format("select * from [{0}$]", sheetName.Replace("]", "")), myConn);
            DataSet ds = new DataSet();
            // Fill opens the connection itself when it is closed and closes it again afterwards,
            // which is why no Open call comes before it.
            myData.Fill(dt);
            return dt;

        }
        /// <summary>
        /// 将Excel文件导入到数据集（当excel有多个sheet时）
        /// </summary>
        /// <param name="pathName">能处理xls和xlsx格式</param>
        /// <returns></returns>
        public static DataSet EcxelToDataset(string pathName)
        {
            DataSet ds = new DataSet();
            string connString = string.Empty;
            FileInfo finfo = new FileInfo(pathName);
            if (!finfo.Exists)
            {
                throw new Exception("文件不存在");
            }
            string extension = finfo.Extension;
            //若该属性（HDR）设置为 Yes，则将会把第一行视为包含了列名，而不是从数据中读取。
            switch (extension.ToLowerInvariant())
            {
                case ".xls":
                    connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathName + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
                    break;
                case ".xlsx":
                    connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + pathName + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1;'";
                    break;
                default:
                    connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathName + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
                    break;
            }
            OleDbConnection myConn = new OleDbConnection(connString);
            // GetOleDbSchemaTable needs an open connection. The connection stays open for all the
            // Fill calls below and is closed once they finish.
            myConn.Open();
            string strExcel = "";
            OleDbDataAdapter myCommand = null;
            //获取excel中sheet名称表集合
            DataTable dtTables = myConn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
            string[] aSheetName = new string[dtTables.Rows.Count];//sheet名
            for (int i = 0; i < dtTables.Rows.Count; i++)
            {
                // Names are taken from the schema rows in reverse order. With three rows,
                // aSheetName[0] comes from row 2, [1] from row 1 and [2] from row 0, so tables are
                // added to the DataSet in that order.
                aSheetName[i] = dtTables.Rows[dtTables.Rows.Count-i-1]["TABLE_NAME"].ToString();
            }

            for (int i = 0; i < aSheetName.Length; i++)
            {
                // Schema names carry the '$' suffix, and names with spaces also carry surrounding
                // quotes. "'My Sheet$'" loses its '$' and then its quotes to become "My Sheet",
                // which is used both in the query as [My Sheet$] and as the DataSet table name.
                string aSheetString = aSheetName[i].Replace("$", "").Trim('\'');
                strExcel = string.Format("select * from [{0}$]", aSheetString);
                myCommand = new OleDbDataAdapter(strExcel, myConn);
                myCommand.Fill(ds,aSheetString);
            }
            myConn.Close();


            //移除空行（-20150324）
            foreach (DataTable dt in ds.Tables)
            {
                RemoveEmpty(dt);
            }

            return ds;
        }
        /// <summary>
        /// 移除完全空行
        /// </summary>
        /// <param name="dt"></param>
        private static void RemoveEmpty(DataTable dt)
        {
            // Rows are collected first and removed afterwards. Removing inside the indexed loop
            // would shift later rows down and skip the row after each removal.
            List<DataRow> rowsToRemove = new List<DataRow>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool isEmptyRow = true;
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // A row counts as empty only when every cell's text trims to nothing. DBNull
                    // converts to an empty string, so a row such as {DBNull, "  "} is removed.
                    if (!string.IsNullOrEmpty(dt.Rows[i][j].ToString().Trim()))
                    {
                        isEmptyRow = false;
                    }
                }
                if (isEmptyRow)
                {
                    rowsToRemove.Add(dt.Rows[i]);
                }
            }
            for (int i = 0; i < rowsToRemove.Count; i++)
            {
                dt.Rows.Remove(rowsToRemove[i]);
            }
        }

        #endregion
    }
}
