// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.TextEdit): a WinForms text box whose EditValue is its text.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties = new RepositoryItemTextEdit();

        public TextEdit()
        {
            TextChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
            // Only Numeric masks act here, and only by filtering keys, unlike DevExpress, which
            // enforces each mask type's format.
            KeyPress += (s, e) => { if (properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-') e.Handled = true; };
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }

        public event EventHandler EditValueChanged;
    }
}
