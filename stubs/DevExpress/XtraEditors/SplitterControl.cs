// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.SplitterControl): a WinForms splitter.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitterControl : Splitter
    {
    }
}
