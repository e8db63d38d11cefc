// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.CheckedListBoxControl): a WinForms checked list box.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
