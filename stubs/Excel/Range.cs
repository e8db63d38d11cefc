// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.Range): a rectangle of cells of one worksheet (rows and columns from 1).
using System;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly Worksheet m_Sheet;
        private readonly int m_FirstRow, m_FirstColumn, m_LastRow, m_LastColumn;
        // A range got through Worksheet.Rows: one index picks rows.
        private readonly bool m_IsRows;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, bool isRows)
        {
            m_Sheet = sheet;
            m_FirstRow = firstRow;
            m_FirstColumn = firstColumn;
            m_LastRow = lastRow;
            m_LastColumn = lastColumn;
            m_IsRows = isRows;
        }

        internal int FirstRow { get { return m_FirstRow; } }
        internal int FirstColumn { get { return m_FirstColumn; } }
        internal int LastRow { get { return m_LastRow; } }
        internal int LastColumn { get { return m_LastColumn; } }

        /// <summary>
        /// The cell at RowIndex, ColumnIndex counted from this range's top-left cell; setting it writes the value
        /// into that cell.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = m_FirstRow + Convert.ToInt32(RowIndex) - 1;
                int column = m_FirstColumn + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(m_Sheet, row, column, row, column, false);
            }
            set
            {
                m_Sheet.SetValue(m_FirstRow + Convert.ToInt32(RowIndex) - 1, m_FirstColumn + Convert.ToInt32(ColumnIndex) - 1, value);
            }
        }

        /// <summary>
        /// Of a row range: a row address such as "1:1" or "2:10" (sheet rows), or the n-th row of the range.
        /// </summary>
        public object this[object RowIndex]
        {
            get
            {
                string address = RowIndex as string;
                if (address != null)
                {
                    string[] parts = address.Split(':');
                    int first = int.Parse(parts[0].Trim());
                    int last = parts.Length > 1 ? int.Parse(parts[1].Trim()) : first;
                    return new Range(m_Sheet, Math.Min(first, last), m_FirstColumn, Math.Max(first, last), m_LastColumn, true);
                }
                if (!m_IsRows)
                    throw new NotSupportedException("A single index is taken only on a row range");
                int row = m_FirstRow + Convert.ToInt32(RowIndex) - 1;
                return new Range(m_Sheet, row, m_FirstColumn, row, m_LastColumn, true);
            }
        }

        /// <summary>Height in points of the range's rows.</summary>
        public object RowHeight
        {
            set { m_Sheet.SetRowHeight(m_FirstRow, m_LastRow, Convert.ToDouble(value)); }
        }

        /// <summary>Horizontal alignment (an XlHAlign value) of every cell of the range.</summary>
        public object HorizontalAlignment
        {
            set { m_Sheet.AddFormat(m_FirstRow, m_FirstColumn, m_LastRow, m_LastColumn, (XlHAlign)Convert.ToInt32(value), null); }
        }

        public Font Font
        {
            get { return new Font(m_Sheet, this); }
        }
    }
}
