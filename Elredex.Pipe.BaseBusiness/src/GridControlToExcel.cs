/*
 * Writes DevExpress grid views into a new hidden Excel workbook through Office interop and saves
 * it under the given file name. One overload puts each grid of a list on its own sheet, and the
 * other writes a single grid to one sheet. Both lay out a sheet the same way: centred cells,
 * column captions in row 1 with height 20, one data row per grid row from row 2 with height 16,
 * and font size 10. Each method closes the workbooks, quits Excel and releases its COM objects in
 * a finally block, whether or not the save succeeded.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace Elredex.Pipe.BaseBusiness
{
    public class GridControlToExcel
    {
        /// <summary>
        /// sheetName is read by position, so it needs an entry for every grid up to the last
        /// non-empty one; an empty grid list returns before Excel is started.
        /// </summary>
        public static void ExportGridViewToExcel(List<GridView> gridView,List<string> sheetName, string filename)
        {
            if (gridView.Count == 0)
                return;
            int colCount = 0;
            object objMissing = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application() { Visible = false };

            Workbooks excelDocs = excelApp.Workbooks;
            _Workbook excelDoc = (_Workbook)(excelDocs.Add(objMissing));
            // Adds gridView.Count - 1 sheets (at least one) to the new workbook, which already starts with at
            // least one sheet, so every grid gets a sheet at Worksheets[1..Count].
            _Worksheet xlSheet = (_Worksheet)(excelDoc.Worksheets.Add(objMissing, objMissing, Math.Max(gridView.Count - 1, 1), (XlSheetType)XlSheetType.xlWorksheet));
            try
            {
                int sheetIndex = 1;
                int rowIndex;
                foreach (var gvItem in gridView)
                {
                    // A grid without columns or rows is skipped, but sheetIndex still advances so
                    // later grids keep the sheet and name that match their list position; the
                    // skipped sheet keeps its default name.
                    if (gvItem.Columns.Count == 0 || gvItem.RowCount == 0)
                    {
                        sheetIndex++; continue;
                    }
                    rowIndex = 1;
                    _Worksheet sheet = (_Worksheet)(excelDoc.Worksheets[sheetIndex]);
                    // For the second grid in the list, sheetIndex is 2 and the name comes from
                    // sheetName[1].
                    sheet.Name = sheetName[sheetIndex-1];
                    sheet.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;//把所以数据默认置为居中
                    ((Range)sheet.Rows["1:1"]).RowHeight = 20;//设置标题行与数据行的高度，以及字体大小
                    ((Range)sheet.Rows[("2:" + (gvItem.RowCount + 1)).ToString()]).RowHeight = 16;
                    // The range spans the caption row plus all data rows; with 3 rows and 4
                    // columns it runs from Cells[1,1] to Cells[4,4], that is A1:D4.
                    sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[gvItem.RowCount + 1, gvItem.Columns.Count]).Font.Size = 10;

                    Range range = (Range)sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[gvItem.RowCount + 1, gvItem.Columns.Count]);
                    for (int i = 1; i <= gvItem.Columns.Count; i++)//写标题
                    {
                        sheet.Cells[1, i] = gvItem.Columns[i - 1].GetTextCaption();
                    }

                    for (int i = 0; i < gvItem.RowCount; i++)//写数据
                    {
                        rowIndex++;//跳过第一行，第一行写标题
                        colCount = 0;
                        for (int j = 0; j < gvItem.Columns.Count; j++)
                        {
                            colCount++;
                            // rowIndex starts at 1 and is raised before each row, so grid row i
                            // lands on sheet row i + 2 and grid column j on sheet column j + 1;
                            // every cell is written by a separate interop call.
                            sheet.Cells[rowIndex, colCount] = gvItem.GetRowCellValue(i, gvItem.Columns[j]);
                        }
                    }
                    sheetIndex++;
                }
                // xlExcel8 writes the Excel 97-2003 binary format (65536 rows a sheet), so the file
                // name should carry a matching extension.
                excelDoc.SaveAs(filename, XlFileFormat.xlExcel8, objMissing, objMissing, objMissing, objMissing, XlSaveAsAccessMode.xlNoChange, objMissing, objMissing, objMissing, objMissing, objMissing);
            }
            catch (Exception e)
            {
                // Wraps the failure in a new Exception that carries only its message; the finally
                // block still runs before it propagates.
                throw new Exception(e.Message);

            }
            finally
            {
                // Turning alerts off first stops Excel from prompting about unsaved changes when
                // the workbooks are closed, for instance after a failed save.
                excelApp.DisplayAlerts = false;
                excelDocs.Close();
                excelApp.Quit();
                // Releasing the sheet, workbook, workbook collection and application wrappers,
                // then forcing a collection, lets the Excel process started above end; the Range
                // and cell objects made in the loop are left to that collection.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlSheet);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(excelDoc);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(excelDocs);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(excelApp);
                GC.Collect();
            }
        }

        #region [ Export data to Excel using Excel.Interop ]
        /// <summary>
        /// Single-grid form: it adds exactly one sheet, names it sheetName and writes the grid
        /// there, without the empty-grid check of the list form.
        /// </summary>
        public static void ExportGridViewToExcel(GridView gridView, string sheetName, string filename)
        {
            int colCount = 0;
            object objMissing = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application() { Visible = false };

            Workbooks excelDocs = excelApp.Workbooks;
            _Workbook excelDoc = (_Workbook)(excelDocs.Add(objMissing));
            _Worksheet xlSheet = (_Worksheet)(excelDoc.Worksheets.Add(objMissing, objMissing, 1, (XlSheetType)XlSheetType.xlWorksheet));
            try
            {
                int sheetIndex = 1;
                int rowIndex = 1;
                // The sheet returned by Worksheets.Add is written directly instead of being looked
                // up by index.
                _Worksheet sheet = xlSheet;
                sheet.Name = sheetName;
                sheet.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;//把所以数据默认置为居中
                ((Range)sheet.Rows["1:1"]).RowHeight = 20;//设置标题行与数据行的高度，以及字体大小
                ((Range)sheet.Rows[("2:" + (gridView.RowCount + 1)).ToString()]).RowHeight = 16;
                sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[gridView.RowCount + 1, gridView.Columns.Count]).Font.Size = 10;

                Range range = (Range)sheet.get_Range(sheet.Cells[1, 1], sheet.Cells[gridView.RowCount + 1, gridView.Columns.Count]);
                for (int i = 1; i <= gridView.Columns.Count; i++)//写标题
                {
                    sheet.Cells[1, i] = gridView.Columns[i - 1].GetTextCaption();
                }

                for (int i = 0; i < gridView.RowCount; i++)//写数据
                {
                    rowIndex++;//跳过第一行，第一行写标题
                    colCount = 0;
                    for (int j = 0; j < gridView.Columns.Count; j++)
                    {
                        colCount++;
                        sheet.Cells[rowIndex, colCount] = gridView.GetRowCellValue(i, gridView.Columns[j]);
                    }
                }
                sheetIndex++;
                excelDoc.SaveAs(filename, XlFileFormat.xlExcel8, objMissing, objMissing, objMissing, objMissing, XlSaveAsAccessMode.xlNoChange, objMissing, objMissing, objMissing, objMissing, objMissing);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);

            }
            finally
            {
                // Closes every workbook of this Excel instance before quitting it, then releases
                // the same four wrappers as the list form.
                excelDocs.Close();
                excelApp.Quit();
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(xlSheet);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(excelDoc);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(excelDocs);
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(excelApp);
                GC.Collect();
            }
        }  
        #endregion
    }
}
