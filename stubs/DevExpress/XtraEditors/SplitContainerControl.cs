// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.SplitContainerControl): a WinForms split container; Horizontal puts the panels side by side, SplitterPosition is the splitter distance.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : SplitContainer
    {
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public new SplitGroupPanel Panel1 { get { return new SplitGroupPanel(this, base.Panel1); } }
        public new SplitGroupPanel Panel2 { get { return new SplitGroupPanel(this, base.Panel2); } }

        /// <summary>Which panels show: Panel1 or Panel2 collapses the other one.</summary>
        public SplitPanelVisibility PanelVisibility
        {
            get { return Panel1Collapsed ? SplitPanelVisibility.Panel2 : Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both; }
            set { Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }

        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { SplitterDistance = value; }
        }
    }
}
