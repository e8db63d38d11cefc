// Stand-in for DevExpress WinForms (DevExpress.XtraTab.XtraTabPage): a WinForms tab page.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private TabControl hiddenFrom;

        /// <summary>Whether the page shows in its tab control: a hidden page is taken out of it and put back when shown.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (value == pageVisible) return;
                pageVisible = value;
                if (!value)
                {
                    hiddenFrom = Parent as TabControl;
                    if (hiddenFrom != null) hiddenFrom.TabPages.Remove(this);
                }
                else if (hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Add(this);
                    hiddenFrom = null;
                }
            }
        }
    }
}
