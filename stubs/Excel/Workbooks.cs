// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.Workbooks): the open workbooks of an Application.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> m_Items = new List<Workbook>();

        /// <summary>Adds a new blank workbook (one worksheet, as Excel starts it).</summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook();
            m_Items.Add(book);
            return book;
        }

        /// <summary>Opens the binary Excel (.xls) file Filename as a workbook with its sheets; the other arguments are Excel's options.</summary>
        public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Workbook book = new Workbook(System.Convert.ToString(Filename));
            m_Items.Add(book);
            return book;
        }

        /// <summary>Closes every workbook without saving.</summary>
        public void Close()
        {
            foreach (Workbook book in m_Items)
                book.Close();
            m_Items.Clear();
        }
    }
}
