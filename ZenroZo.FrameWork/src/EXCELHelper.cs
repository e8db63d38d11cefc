/*
 * Exports DataTable contents into copies of the first worksheet of an Excel template through COM
 * automation, then saves the workbook as a new file. DataTableToExcel splits one table across as
 * many sheets as GetSheetCount derives from a per-sheet row limit, while ListDataTableToExcel
 * gives each table in a list its own sheet. Both follow the same sequence: time-stamp the Excel
 * start, open the template, duplicate its first sheet, write a caption row and data rows at the
 * given offsets, save and release the COM objects, then kill Excel processes that started inside
 * the time-stamped window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using DevExpress.XtraEditors;

namespace ZenroZo.FrameWork
{
    public class ExcelHelper
    {
        /// <summary>
        /// Passed for every optional COM argument of Open and SaveAs so Excel applies its own
        /// defaults.
        /// </summary>
        private object missing = System.Reflection.Missing.Value;

        #region constructor

        public ExcelHelper()
        { }

        #endregion

        #region   把数据库表中的数据导出到到Excel指定的文件

        /// <summary>
        /// 将datatable内的数据按每个sheet的最大行数导出到excel模板的多个sheet中
        /// </summary>
        /// <param name="templetFile">模板文件，包含要写入的数据的列样式</param>
        /// <param name="outputFile">新产生的excel文件</param>
        /// <param name="dt">要导出的数据表</param>
        /// <param name="rows">每个表写入的最大行数</param>
        /// <param name="top">表格头部所占的行数</param>
        /// <param name="left">左边保留的列数</param>
        /// <param name="sheetPrefixName">Sheet名称的前缀</param>
        public void DataTableToExcel(string templetFile,string outputFile, DataTable dt, int rows,int top, int left,string sheetPrefixName)
        {
            // Despite its name this holds the number of data rows; it drives both the sheet count
            // and where the last sheet stops.
            int colCount = dt.Rows.Count;    //表中数据条数
            int columnsCount = dt.Columns.Count;   //表中列数
            // Example: 2500 rows with rows = 1000 gives 3 sheets; rows = 0 makes GetSheetCount
            // throw DivideByZeroException, and an empty table gives 0 sheets, so nothing is
            // written and the template is saved as is.
            int sheetCount = GetSheetCount(colCount, rows); 

            // A null or blank prefix falls back to the padded default, producing names such as "
            // Sheet  - 1".
            if(sheetPrefixName == null || sheetPrefixName.Trim() == "")
                sheetPrefixName = " Sheet ";

            // The two timestamps bracket the Excel start so the finally block can pick out the
            // process this call launched.
            DateTime beforTime;//Excel启动之前时间
            DateTime afterTime;//Excel启动之后时间
            //创建Excel对象          
            beforTime = DateTime.Now;
            Excel.Application xlApp = new Excel.ApplicationClass();            
            afterTime=DateTime.Now;
            //打开Excel模板
            Excel.Workbook xlBook = xlApp.Workbooks.Open(templetFile, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            // Kept only so it can be released after saving. The loop below inserts sheetCount - 1
            // sheets right after sheet 1, each copied from the template sheet or from an earlier
            // copy of it, so worksheets 1 to sheetCount all carry the template's layout.
            Excel.Worksheet xlFirstSheet = (Excel.Worksheet)xlBook.Sheets[1];//获取模板表中的第一个sheet
            //复制Sheet
            for (int i = 1; i < sheetCount; i++)
            {                
                ((Excel.Worksheet)xlBook.Worksheets[i]).Copy(missing, xlBook.Worksheets[1]);
            }
            //在新建的Excel表中写入数据
            for (int k = 1; k <= sheetCount; k++)
            {
                // Zero-based start index into dt.Rows for sheet k, with rowMax as the exclusive
                // end: rows = 1000 and k = 2 cover indices 1000 to 1999.
                int rowNo = (k - 1) * rows;       //起始行号
                int rowMax = k * rows;            //最大行数
                // The last sheet stops at the table's row count, so with 2500 rows sheet 3 covers
                // indices 2000 to 2499 instead of reaching 3000.
                if (k == sheetCount) rowMax = colCount;
                Excel.Worksheet xlSheet = (Excel.Worksheet)xlBook.Worksheets[k];
                xlSheet.Name = sheetPrefixName + " - " + k;

                //写入列头
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Excel cells are 1-based, so top = 2 and left = 1 put the captions in row 2
                    // starting at column A.
                    xlSheet.Cells[top, left + j] = dt.Columns[j].Caption;
                }

                for (int i = 0; i < rowMax - rowNo; i++)
                {
                    for (int j = 0; j < columnsCount; j++)
                    {
                        // Data starts directly below the caption row, one COM assignment per cell.
                        xlSheet.Cells[top + 1 + i, left + j] = dt.Rows[rowNo + i][j];
                    }                 
                }
            }
            
            // Only saving and shutdown are inside this try; a failure there shows a message box
            // instead of propagating.
            try
            {
                xlBook.SaveAs(outputFile, missing, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                xlBook.Close(null, null, null); 
                xlApp.Workbooks.Close();
                xlApp.Application.Quit(); 
                xlApp.Quit(); 
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlFirstSheet); 
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlBook); 
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlApp);
                xlFirstSheet = null; 
                xlBook = null; 
                xlApp = null;
                GC.Collect();                                   
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("请关闭excel" + ex.Message);
            }
            finally
            {
                // Runs after success and failure alike; only Excel processes whose start time lies
                // strictly between the two timestamps are killed, so instances that were already
                // open survive.
                System.Diagnostics.Process[] excelProcess = System.Diagnostics.Process.GetProcessesByName("Excel");
                System.Diagnostics.Process[] rgProcesses = excelProcess;                
                System.DateTime starttime;
                foreach (System.Diagnostics.Process pro in rgProcesses)
                {
                    starttime=pro.StartTime;
                    if (starttime > beforTime && starttime < afterTime)
                    {
                        pro.Kill(); ;
                    }
                }
            }
        }

        /// <summary>
        /// 将datatable内的数据导出到excel模板中到不同的sheet页内
        /// </summary>
        /// <param name="templetFile">模板文件，包含要写入的数据的列样式</param>
        /// <param name="outputFile">新产生的excel文件</param>
        /// <param name="dtList">写入Excel的datatable列表</param>
        /// <param name="top">表格头部所占的行数</param>
        /// <param name="left">左边保留的列数</param>
        /// <param name="sheetPrefixName">Sheet名称的前缀，要与dtList内的顺序一致</param>
        public void ListDataTableToExcel(string templetFile, string outputFile, List<DataTable> dtList,int top,int left, List<string> sheetPrefixName)
        {
            // Same start-time bracket as DataTableToExcel, read by the finally block below.
            DateTime beforTime;//Excel启动之前时间
            DateTime afterTime;//Excel启动之后时间
            //创建Excel对象          
            beforTime = DateTime.Now;
            Excel.Application xlApp = new Excel.ApplicationClass();
            afterTime = DateTime.Now;
            //打开Excel模板
            Excel.Workbook xlBook = xlApp.Workbooks.Open(templetFile, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            // The loop below always copies sheet 1 after itself, giving dtList.Count
            // template-styled sheets at indices 1 to dtList.Count; an empty list copies and writes
            // nothing.
            Excel.Worksheet xlFirstSheet = (Excel.Worksheet)xlBook.Sheets[1];//获取模板表中的第一个sheet
            //复制Sheet
            for (int i = 1; i < dtList.Count; i++)
            {
                ((Excel.Worksheet)xlBook.Worksheets[1]).Copy(missing, xlBook.Worksheets[1]);
            }
            //在新建的Excel表中写入数据
            for (int k = 1; k <= dtList.Count; k++)
            {
                DataTable dt = dtList[k - 1];         //数据表
                Excel.Worksheet xlSheet = (Excel.Worksheet)xlBook.Worksheets[k];
                // The name list is indexed in step with dtList and each entry is the whole sheet
                // name, so a shorter list throws ArgumentOutOfRangeException.
                xlSheet.Name = sheetPrefixName[k-1];

                //写入列头
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    xlSheet.Cells[top, left + j] = dt.Columns[j].Caption;
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Every row of each table is written from row top + 1; there is no
                        // per-sheet row limit here.
                        xlSheet.Cells[top + 1 + i, left + j] = dt.Rows[i][j];
                    }                    
                }


            }
            
            try
            {
                xlBook.SaveAs(outputFile, missing, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
                xlBook.Close(null, null, null); 
                xlApp.Workbooks.Close();
                xlApp.Application.Quit(); 
                xlApp.Quit(); 
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlFirstSheet); 
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlBook); 
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlApp);
                xlFirstSheet = null; 
                xlBook = null; 
                xlApp = null;
                GC.Collect();                                   
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("请关闭excel" + ex.Message);
            }
            finally
            {
                System.Diagnostics.Process[] excelProcess = System.Diagnostics.Process.GetProcessesByName("Excel");
                System.Diagnostics.Process[] rgProcesses = excelProcess;
                
                System.DateTime starttime;
                foreach (System.Diagnostics.Process pro in rgProcesses)
                {
                    starttime=pro.StartTime;
                    if (starttime > beforTime && starttime < afterTime)
                    {
                        pro.Kill(); ;
                    }
                }
            }
        }

        #endregion

        #region 
        /// <summary>
        /// Ceiling division: 2500 and 1000 leave remainder 500, giving 2 + 1 = 3, while 2000 and
        /// 1000 give exactly 2.
        /// </summary>
        private int GetSheetCount(int rowCount,int rows)
        {
            int remainder = rowCount % rows;
            if (remainder == 0)
                return rowCount / rows;
            else
                return rowCount / rows + 1;
        }
        #endregion
    }
}
