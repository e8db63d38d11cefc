// Stand-in for Excel interop (Microsoft.Office.Interop.Excel.Sheets): the ordered worksheets of a workbook, indexed from 1.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly Workbook m_Workbook;
        private readonly List<Worksheet> m_Items = new List<Worksheet>();
        private int m_ActiveIndex;
        private int m_NextNumber = 1;

        internal Sheets(Workbook workbook)
        {
            m_Workbook = workbook;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>A worksheet by its 1-based position or by its name.</summary>
        public object this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name != null)
                {
                    Worksheet found = m_Items.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (found == null)
                        throw new ArgumentException("No sheet named " + name);
                    return found;
                }
                return m_Items[Convert.ToInt32(Index) - 1];
            }
        }

        internal int IndexOf(Worksheet sheet)
        {
            return m_Items.IndexOf(sheet);
        }

        /// <summary>Puts a worksheet at a 0-based position.</summary>
        internal void Insert(int position, Worksheet sheet)
        {
            m_Items.Insert(position, sheet);
        }

        /// <summary>
        /// Adds Count new worksheets (1 when not given) before Before, after After, or else before the active sheet,
        /// named Sheet1, Sheet2, ... in order of creation. The first new sheet becomes the active sheet and is
        /// returned; with a Count of 0 the active sheet is returned unchanged.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            int position = m_ActiveIndex;
            if (Before is Worksheet)
                position = m_Items.IndexOf((Worksheet)Before);
            else if (After is Worksheet)
                position = m_Items.IndexOf((Worksheet)After) + 1;
            int count = (Count == null || Count is Missing) ? 1 : Convert.ToInt32(Count);
            if (count < 0)
                throw new ArgumentOutOfRangeException("Count");
            for (int i = 0; i < count; i++)
            {
                string name = "Sheet" + m_NextNumber;
                while (m_Items.Exists(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)))
                    name = "Sheet" + (++m_NextNumber);
                m_NextNumber++;
                m_Items.Insert(position + i, new Worksheet(m_Workbook, m_Workbook.Book.CreateSheet(name)));
            }
            if (count > 0)
                m_ActiveIndex = position;
            return m_Items[m_ActiveIndex];
        }
    }
}
