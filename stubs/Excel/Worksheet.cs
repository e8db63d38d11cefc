// Stand-in for Excel interop (Microsoft.Office.Interop.Excel._Worksheet / Worksheet): one sheet of the workbook, its cells written into an NPOI sheet.
using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range Rows { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    public class Worksheet : _Worksheet
    {
        // The sheet size of the binary format that SaveAs writes.
        internal const int MaxRows = 65536;
        internal const int MaxColumns = 256;

        private readonly Workbook m_Workbook;
        private readonly ISheet m_Sheet;
        private readonly List<FormatRule> m_Rules = new List<FormatRule>();

        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            m_Workbook = workbook;
            m_Sheet = sheet;
        }

        public string Name
        {
            get { return m_Sheet.SheetName; }
            set { m_Workbook.Book.SetSheetName(m_Workbook.Book.GetSheetIndex(m_Sheet), value); }
        }

        /// <summary>
        /// Adds a copy of this sheet (cells and their styles) to the workbook, before Before or else after After,
        /// named as Excel names copies ("Name (2)", ...).
        /// </summary>
        public void Copy(object Before, object After)
        {
            Sheets sheets = m_Workbook.Worksheets;
            int position = Before is Worksheet ? sheets.IndexOf((Worksheet)Before)
                : After is Worksheet ? sheets.IndexOf((Worksheet)After) + 1 : sheets.Count;
            ISheet clone = m_Workbook.Book.CloneSheet(m_Workbook.Book.GetSheetIndex(m_Sheet));
            sheets.Insert(position, new Worksheet(m_Workbook, clone));
        }

        /// <summary>Every cell of the sheet; [row, column] picks one, from 1.</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, false); }
        }

        /// <summary>Every row of the sheet; ["2:5"] picks rows 2 to 5.</summary>
        public Range Rows
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, true); }
        }

        /// <summary>The rectangle spanned by two cell ranges (Cell2 may be left out).</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = Cell1 as Range;
            if (first == null)
                throw new ArgumentException("Cell1 must be a Range");
            Range second = Cell2 as Range ?? first;
            return new Range(this,
                Math.Min(first.FirstRow, second.FirstRow), Math.Min(first.FirstColumn, second.FirstColumn),
                Math.Max(first.LastRow, second.LastRow), Math.Max(first.LastColumn, second.LastColumn), false);
        }

        /// <summary>Writes one value into the cell at row, column (from 1); null clears it.</summary>
        internal void SetValue(int row, int column, object value)
        {
            ICell cell = GetCell(row, column, true);
            bool isDate = false;
            if (value == null || value is DBNull)
                cell.SetCellType(CellType.Blank);
            else if (value is bool)
                cell.SetCellValue((bool)value);
            else if (value is DateTime)
            {
                cell.SetCellValue((DateTime)value);
                isDate = true;
            }
            else if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
                cell.SetCellValue(Convert.ToDouble(value));
            else
                cell.SetCellValue(value.ToString());
            ApplyStyle(cell, row, column, isDate);
        }

        /// <summary>Sets the height in points of rows first..last (from 1); the whole sheet sets the default height.</summary>
        internal void SetRowHeight(int first, int last, double height)
        {
            if (first <= 1 && last >= MaxRows)
            {
                m_Sheet.DefaultRowHeightInPoints = (float)height;
                return;
            }
            for (int r = first; r <= last; r++)
            {
                IRow row = m_Sheet.GetRow(r - 1) ?? m_Sheet.CreateRow(r - 1);
                row.HeightInPoints = (float)height;
            }
        }

        /// <summary>
        /// Formats the rectangle: cells already there are restyled now, cells written later take the format when
        /// written. A later format over the same cell wins.
        /// </summary>
        internal void AddFormat(int firstRow, int firstColumn, int lastRow, int lastColumn, XlHAlign? align, double? fontSize)
        {
            m_Rules.Add(new FormatRule { FirstRow = firstRow, FirstColumn = firstColumn, LastRow = lastRow, LastColumn = lastColumn, Align = align, FontSize = fontSize });
            for (int r = firstRow; r <= Math.Min(lastRow, m_Sheet.LastRowNum + 1); r++)
            {
                IRow row = m_Sheet.GetRow(r - 1);
                if (row == null)
                    continue;
                foreach (ICell cell in row.Cells)
                {
                    int c = cell.ColumnIndex + 1;
                    if (c >= firstColumn && c <= lastColumn)
                        ApplyStyle(cell, r, c, cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell));
                }
            }
        }

        private void ApplyStyle(ICell cell, int row, int column, bool isDate)
        {
            XlHAlign? align = null;
            double? fontSize = null;
            foreach (FormatRule rule in m_Rules)
            {
                if (row < rule.FirstRow || row > rule.LastRow || column < rule.FirstColumn || column > rule.LastColumn)
                    continue;
                if (rule.Align.HasValue)
                    align = rule.Align;
                if (rule.FontSize.HasValue)
                    fontSize = rule.FontSize;
            }
            if (align.HasValue || fontSize.HasValue || isDate)
                cell.CellStyle = m_Workbook.GetStyle(align, fontSize, isDate);
        }

        private ICell GetCell(int row, int column, bool create)
        {
            if (row < 1 || row > MaxRows || column < 1 || column > MaxColumns)
                throw new ArgumentOutOfRangeException("row/column", "Cell (" + row + ", " + column + ") is outside the sheet");
            IRow sheetRow = m_Sheet.GetRow(row - 1);
            if (sheetRow == null)
            {
                if (!create)
                    return null;
                sheetRow = m_Sheet.CreateRow(row - 1);
            }
            ICell cell = sheetRow.GetCell(column - 1);
            if (cell == null && create)
                cell = sheetRow.CreateCell(column - 1);
            return cell;
        }

        private class FormatRule
        {
            public int FirstRow, FirstColumn, LastRow, LastColumn;
            public XlHAlign? Align;
            public double? FontSize;
        }
    }
}
