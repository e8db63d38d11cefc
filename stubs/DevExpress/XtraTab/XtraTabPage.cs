// Stand-in for DevExpress WinForms (DevExpress.XtraTab.XtraTabPage): a WinForms tab page that can be hidden.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private TabControl hiddenFrom;
        private bool pageVisible = true;

        /// <summary>Whether the page shows among its tab control's pages (a hidden page is taken out of the control and put back at the end).</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                pageVisible = value;
                if (!value && Parent is TabControl) { hiddenFrom = (TabControl)Parent; hiddenFrom.TabPages.Remove(this); }
                else if (value && hiddenFrom != null) { hiddenFrom.TabPages.Add(this); hiddenFrom = null; }
            }
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (!pageVisible && Parent is TabControl) PageVisible = false;
        }
    }
}
