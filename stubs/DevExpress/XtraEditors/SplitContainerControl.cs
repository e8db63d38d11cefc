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

        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { SplitterDistance = value; }
        }
    }
}
