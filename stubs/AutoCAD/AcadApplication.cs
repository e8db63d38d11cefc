// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.AcadApplication): no AutoCAD runs; the application holds its open documents in this process.
namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplication
    {
        private readonly AcadDocuments m_documents = new AcadDocuments();

        public AcadDocuments Documents { get { return m_documents; } }

        /// <summary>Whether the application window would be shown (no window exists here).</summary>
        public bool Visible { get; set; }

        /// <summary>Ends the application: its open documents are dropped.</summary>
        public void Quit()
        {
            while (m_documents.Count > 0) m_documents.Remove(m_documents.Item(0));
        }
    }
}
