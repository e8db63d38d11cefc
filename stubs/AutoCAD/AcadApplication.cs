// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.AcadApplication): no AutoCAD runs; the application holds its open documents in this process and, when visible, shows them in a plain window.
namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplication
    {
        private readonly AcadDocuments m_documents = new AcadDocuments();

        public AcadDocuments Documents { get { return m_documents; } }

        private AcadWindow m_window;

        /// <summary>Whether the application window is shown: a plain window drawing the open drawings (AcadWindow).</summary>
        public bool Visible
        {
            get { return m_window != null && !m_window.IsDisposed && m_window.Visible; }
            set
            {
                if (value && (m_window == null || m_window.IsDisposed)) m_window = new AcadWindow(m_documents);
                if (m_window != null && !m_window.IsDisposed) m_window.Visible = value;
            }
        }

        /// <summary>Ends the application: its open documents are dropped.</summary>
        public void Quit()
        {
            while (m_documents.Count > 0) m_documents.Remove(m_documents.Item(0));
            if (m_window != null) m_window.Dispose();
        }
    }
}
