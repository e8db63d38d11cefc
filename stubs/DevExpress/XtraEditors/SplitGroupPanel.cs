// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.SplitGroupPanel): one panel of a SplitContainerControl, handing on to
// the WinForms SplitterPanel it stands for; MinSize is that side's minimum size in the container.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitGroupPanel
    {
        private readonly SplitContainer owner;
        private readonly SplitterPanel panel;

        internal SplitGroupPanel(SplitContainer owner, SplitterPanel panel)
        {
            this.owner = owner;
            this.panel = panel;
        }

        public Control.ControlCollection Controls { get { return panel.Controls; } }

        public string Text
        {
            get { return panel.Text; }
            set { panel.Text = value; }
        }

        public int MinSize
        {
            get { return panel == owner.Panel1 ? owner.Panel1MinSize : owner.Panel2MinSize; }
            set { if (panel == owner.Panel1) owner.Panel1MinSize = value; else owner.Panel2MinSize = value; }
        }

        public static implicit operator SplitterPanel(SplitGroupPanel p)
        {
            return p.panel;
        }
    }
}
