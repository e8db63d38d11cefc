// Stand-in for DevExpress WinForms (part of the DevExpress.XtraGrid stand-in, no DevExpress type): writes the rows a column view shows to an Excel 97-2003 .xls file through NPOI (HSSF): a header row of the shown columns' captions, then one row per grid row.
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraGrid
{
    internal static class XlsExport
    {
        public static void Write(ColumnView view, string path, string name = null)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            string sheetName = name ?? (string.IsNullOrEmpty(view.ViewCaption) ? "Sheet1" : view.ViewCaption);
            ISheet sheet = workbook.CreateSheet(sheetName);
            List<GridColumn> columns = view.VisibleColumns;
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++) header.CreateCell(c).SetCellValue(columns[c].GetTextCaption());
            for (int r = 0; r < view.RowCount; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = view.GetRowCellValue(r, columns[c]);
                    if (value == null || value is DBNull) continue;
                    ICell cell = row.CreateCell(c);
                    // Dates become text in the current culture's format rather than Excel date
                    // cells, unlike DevExpress's export, which writes typed date values.
                    if (value is bool) cell.SetCellValue((bool)value);
                    else if (value is DateTime) cell.SetCellValue(((DateTime)value).ToString());
                    else if (value is IConvertible && IsNumber(value)) cell.SetCellValue(Convert.ToDouble(value));
                    else cell.SetCellValue(value.ToString());
                }
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
