// Stand-in for DevExpress WinForms (DevExpress.XtraTab.XtraTabPage): a WinForms tab page.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }
}
