// Stand-in for Excel interop (Microsoft.Office.Interop.Excel._Workbook / Workbook): a workbook kept as an NPOI HSSF workbook and written as a binary .xls file.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        Sheets Worksheets { get; }

        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru,
            object TextCodepage, object TextVisualLayout, object Local);
    }

    public class Workbook : _Workbook
    {
        private readonly HSSFWorkbook m_Book = new HSSFWorkbook();
        private readonly Sheets m_Worksheets;
        private readonly Dictionary<string, ICellStyle> m_Styles = new Dictionary<string, ICellStyle>();

        public Workbook()
        {
            m_Worksheets = new Sheets(this);
            // A new workbook starts with one worksheet.
            m_Worksheets.Add(null, null, 1, XlSheetType.xlWorksheet);
        }

        /// <summary>A workbook read from a binary Excel file, its worksheets in file order.</summary>
        internal Workbook(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                m_Book = new HSSFWorkbook(stream);
            }
            m_Worksheets = new Sheets(this);
            for (int i = 0; i < m_Book.NumberOfSheets; i++)
                m_Worksheets.Insert(i, new Worksheet(this, m_Book.GetSheetAt(i)));
        }

        internal HSSFWorkbook Book
        {
            get { return m_Book; }
        }

        public Sheets Worksheets
        {
            get { return m_Worksheets; }
        }

        /// <summary>
        /// Writes the workbook to Filename in the binary Excel format (the only format this stand-in writes), the
        /// sheets in their workbook order.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru,
            object TextCodepage, object TextVisualLayout, object Local)
        {
            string fileName = Convert.ToString(Filename);
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("Filename");
            for (int i = 0; i < m_Worksheets.Count; i++)
                m_Book.SetSheetOrder(((Worksheet)m_Worksheets[i + 1]).Name, i);
            m_Book.SetActiveSheet(0);
            m_Book.SetSelectedTab(0);
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                m_Book.Write(stream);
            }
        }

        /// <summary>Closes the workbook; the arguments are Excel's options (nothing is saved here).</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            Close();
        }

        /// <summary>The same worksheets as Worksheets.</summary>
        public Sheets Sheets
        {
            get { return m_Worksheets; }
        }

        internal void Close()
        {
            m_Book.Close();
        }

        /// <summary>One shared cell style per combination of alignment, font size and date format.</summary>
        internal ICellStyle GetStyle(XlHAlign? align, double? fontSize, bool isDate)
        {
            string key = align + "|" + fontSize + "|" + isDate;
            ICellStyle style;
            if (!m_Styles.TryGetValue(key, out style))
            {
                style = m_Book.CreateCellStyle();
                if (align == XlHAlign.xlHAlignCenter)
                    style.Alignment = HorizontalAlignment.Center;
                if (fontSize.HasValue)
                {
                    IFont font = m_Book.CreateFont();
                    font.FontHeightInPoints = (short)Math.Round(fontSize.Value);
                    style.SetFont(font);
                }
                if (isDate)
                    style.DataFormat = m_Book.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
                m_Styles.Add(key, style);
            }
            return style;
        }
    }
}
