// Stand-in for DevExpress WinForms (DevExpress.XtraTab.XtraTabControl): a WinForms tab control that raises SelectedPageChanged with the page left and the page selected.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private XtraTabPage shownPage;
        private XtraTabPageCollection pages;

        public new XtraTabPageCollection TabPages
        {
            get { return pages ?? (pages = new XtraTabPageCollection(this)); }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        /// <summary>The side the page headers show on.</summary>
        public TabHeaderLocation HeaderLocation
        {
            get { return (TabHeaderLocation)Alignment; }
            set { Alignment = (TabAlignment)value; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike the DevExpress control, which
        /// holds back its layout updates between them.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage previous = shownPage;
            shownPage = SelectedTab as XtraTabPage;
            if (previous != shownPage) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, shownPage));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (shownPage == null) shownPage = SelectedTab as XtraTabPage;
        }
    }
}
