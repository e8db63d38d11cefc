// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit): an editor that drops down a PopupContainerControl; closing it raises the bar item's HiddenEditor.
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }

        internal override Control CreateBarEditor(BarEditItem item)
        {
            PopupContainerEdit edit = new PopupContainerEdit();
            edit.Properties.PopupControl = PopupControl;
            edit.ReadOnly = true;
            edit.Popup += (s, e) => item.RaiseShownEditor();
            edit.Closed += (s, e) => item.RaiseHiddenEditor();
            return edit;
        }
    }
}
