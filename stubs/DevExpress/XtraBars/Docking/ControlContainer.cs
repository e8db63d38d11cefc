// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Docking.ControlContainer): the client area of a dock panel.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class ControlContainer : Panel
    {
    }
}
