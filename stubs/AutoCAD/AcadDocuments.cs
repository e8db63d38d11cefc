// Stand-in for AutoCAD's COM automation (Autodesk.AutoCAD.Interop.AcadDocuments): the application's open drawings.
using System.Collections.Generic;
using System.IO;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadDocuments
    {
        private readonly List<AcadDocument> m_items = new List<AcadDocument>();

        public int Count { get { return m_items.Count; } }

        public AcadDocument Item(int index) { return m_items[index]; }

        internal void Remove(AcadDocument doc) { m_items.Remove(doc); }

        /// <summary>Opens the drawing file (which must exist); its entities are those added from here on.</summary>
        public AcadDocument Open(string Name, object ReadOnly = null, object Password = null)
        {
            if (!File.Exists(Name))
                throw new FileNotFoundException("drawing not found", Name);
            AcadDocument doc = new AcadDocument(Name);
            doc.Owner = this;
            m_items.Add(doc);
            return doc;
        }
    }
}
