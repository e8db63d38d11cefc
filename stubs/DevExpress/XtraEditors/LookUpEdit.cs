// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.LookUpEdit): a WinForms drop-down list bound to Properties.DataSource, showing the
// DisplayMember; EditValue is the selected row's ValueMember (setting it selects that row).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox
    {
        private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
        private object editValue;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            properties.SourceChanged += (s, e) =>
            {
                DataSource = null;
                DisplayMember = properties.DisplayMember;
                ValueMember = properties.ValueMember;
                DataSource = properties.DataSource;
                EditValue = editValue;
            };
            SelectedIndexChanged += (s, e) =>
            {
                if (SelectedIndex >= 0) editValue = SelectedValue;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public RepositoryItemLookUpEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            // Unlike DevExpress, which raises EditValueChanged whenever EditValue is set, this
            // setter raises it only through a selection change, and never while DataSource is
            // null.
            set
            {
                editValue = value;
                if (DataSource == null) return;
                if (value == null) SelectedIndex = -1;
                else SelectedValue = value;
            }
        }

        public event EventHandler EditValueChanged;
    }
}
