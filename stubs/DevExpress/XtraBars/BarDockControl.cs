// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarDockControl): the strip of a form where a BarManager docks its bars; a plain WinForms panel.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Panel
    {
    }
}
