// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.XtraUserControl): a WinForms user control with a look-and-feel setting.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        private readonly DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }
}
