// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.Font): the font of a range's cells.
using System;

namespace Microsoft.Office.Interop.Excel
{
    public class Font
    {
        private readonly Worksheet m_Sheet;
        private readonly Range m_Range;

        internal Font(Worksheet sheet, Range range)
        {
            m_Sheet = sheet;
            m_Range = range;
        }

        /// <summary>Font size in points of every cell of the range.</summary>
        public object Size
        {
            set { m_Sheet.AddFormat(m_Range.FirstRow, m_Range.FirstColumn, m_Range.LastRow, m_Range.LastColumn, null, Convert.ToDouble(value)); }
        }
    }
}
