// Stand-in for Excel's automation object (Microsoft.Office.Interop.Excel.Application): no Excel process runs; its workbooks live in this process.
namespace Microsoft.Office.Interop.Excel
{
    public class Application : _Application
    {
        private readonly Workbooks m_Workbooks = new Workbooks();

        /// <summary>There is no window to show; the flag is only kept.</summary>
        public bool Visible { get; set; }

        /// <summary>There is no prompt to show; the flag is only kept.</summary>
        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks
        {
            get { return m_Workbooks; }
        }

        /// <summary>Closes every open workbook, as quitting Excel does.</summary>
        public void Quit()
        {
            m_Workbooks.Close();
        }
    }
}
