// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit): settings of a check box editor (EditValue true/false).
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";

        public virtual string Caption { get { return caption; } set { caption = value; } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;

        public event EventHandler CheckedChanged;

        internal override Control CreateBarEditor(BarEditItem item)
        {
            CheckBox box = new CheckBox();
            box.Text = Caption;
            box.AutoSize = true;
            box.BackColor = System.Drawing.Color.Transparent;
            box.CheckedChanged += (s, e) =>
            {
                item.EditValue = box.Checked ? ValueChecked : ValueUnchecked;
                // The sender of these events is the BarEditItem, not the in-place editor control
                // that DevExpress passes.
                CheckedChanged?.Invoke(item, EventArgs.Empty);
                RaiseEditValueChanged(item);
            };
            return box;
        }

        internal override void ShowValue(Control editor, object value)
        {
            CheckBox box = editor as CheckBox;
            if (box == null) return;
            bool check = Equals(value, ValueChecked) || (value is bool && (bool)value);
            if (box.Checked != check) box.Checked = check;
        }
    }
}
