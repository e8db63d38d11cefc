// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.GroupControl): a WinForms group box whose Text is its caption.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
