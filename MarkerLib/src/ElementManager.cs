/*
 * Keeps a caller-assigned DataTable and file name in read/write properties and reports how many
 * rows that table holds.
 */
using System.Data;

namespace MarkerLib
{
    public class ElementManager
    {
        DataTable m_Table;

        public ElementManager()
        { }

        public DataTable Table
        {
            get { return m_Table; }
            set { m_Table = value; }
        }

        string m_FileName;

        public string FileName
        {
            set { m_FileName = value; }
            get { return m_FileName; }
        }

        /// <summary>
        /// Gives the row count of the assigned table. With no table assigned yet it returns 0, so
        /// it can be read before Table is set.
        /// </summary>
        public int Count
        {
            get
            {
                if (m_Table != null)
                {
                    return m_Table.Rows.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        public void Remove(string name)
        { }
        public void Clear()
        { }

        public void Load(string fileName)
        { }
        public void Save()
        { }

        public void SaveAs(string fileName)
        { }

        public void Show()
        { }
    }
}
