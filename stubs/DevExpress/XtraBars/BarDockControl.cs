// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarDockControl): the strip of a form where a BarManager docks its bars; a plain WinForms panel.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Panel
    {
        // The bars dock as ToolStrips, so the strip itself takes no room on the form.
        public BarDockControl()
        {
            Visible = false;
        }
    }
}
