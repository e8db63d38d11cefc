// Stand-in for DevExpress WinForms (DevExpress.XtraTab.XtraTabPageCollection): the pages of an XtraTabControl (the WinForms tab page collection, its indexer giving XtraTabPage).
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPageCollection : TabControl.TabPageCollection
    {
        public XtraTabPageCollection(XtraTabControl owner) : base(owner)
        {
        }

        public new XtraTabPage this[int index]
        {
            get { return base[index] as XtraTabPage; }
        }
    }
}
