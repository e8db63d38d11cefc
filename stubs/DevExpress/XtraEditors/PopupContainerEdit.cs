// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.PopupContainerEdit): a read-only text box that drops down its PopupContainerControl when clicked; ClosePopup closes it.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : TextBox
    {
        private readonly RepositoryItemPopupContainerEdit properties = new RepositoryItemPopupContainerEdit();
        private ToolStripDropDown dropDown;

        public PopupContainerEdit()
        {
            // This stub has no drop-down button, so a click anywhere on the text box opens the
            // popup, unlike DevExpress, which draws a drop-down button beside the text.
            Click += (s, e) => ShowPopup();
        }

        public RepositoryItemPopupContainerEdit Properties { get { return properties; } }

        public event EventHandler Popup;
        public event EventHandler Closed;

        public void ShowPopup()
        {
            PopupContainerControl control = properties.PopupControl;
            if (control == null) return;
            control.OwnerEdit = this;
            dropDown = new ToolStripDropDown();
            ToolStripControlHost host = new ToolStripControlHost(control);
            host.AutoSize = false;
            host.Size = control.Size;
            dropDown.Items.Add(host);
            dropDown.Closed += (s, e) =>
            {
                dropDown.Items.Remove(host);
                dropDown = null;
                Closed?.Invoke(this, EventArgs.Empty);
            };
            Popup?.Invoke(this, EventArgs.Empty);
            dropDown.Show(this, 0, Height);
        }

        public void ClosePopup()
        {
            if (dropDown != null) dropDown.Close();
        }
    }
}
