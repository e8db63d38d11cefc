// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.PopupContainerControl): a panel that a PopupContainerEdit drops down; OwnerEdit is the edit showing it.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : Panel
    {
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }
}
