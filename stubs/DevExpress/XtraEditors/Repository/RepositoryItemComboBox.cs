// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItemComboBox): settings and item list of a drop-down editor.
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public bool CycleOnDblClick { get; set; } = true;
        public bool ImmediatePopup { get; set; }
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public ComboBoxItemCollection Items { get { return items; } }
        public int DropDownRows { get; set; } = 7;

        public event EventHandler SelectedIndexChanged;

        internal override Control CreateBarEditor(BarEditItem item)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            box.MaxDropDownItems = Math.Max(1, DropDownRows);
            EventHandler fill = (s, e) =>
            {
                box.BeginUpdate();
                box.Items.Clear();
                foreach (object o in items) box.Items.Add(o);
                box.EndUpdate();
            };
            fill(null, null);
            items.CollectionChanged += fill;
            box.Disposed += (s, e) => items.CollectionChanged -= fill;
            box.DropDown += (s, e) => item.RaiseShownEditor();
            box.DropDownClosed += (s, e) => item.RaiseHiddenEditor();
            box.SelectedIndexChanged += (s, e) =>
            {
                item.EditValue = box.SelectedItem;
                // The sender is the BarEditItem, not the editor control that DevExpress passes.
                SelectedIndexChanged?.Invoke(item, EventArgs.Empty);
                RaiseEditValueChanged(item);
            };
            // Typed text that matches no entry becomes EditValue only when the box loses focus,
            // and no SelectedIndexChanged or EditValueChanged is raised for it. DevExpress does
            // raise EditValueChanged for typed text.
            box.Leave += (s, e) => { if (box.SelectedIndex < 0) item.EditValue = box.Text; };
            return box;
        }

        internal override void ShowValue(Control editor, object value)
        {
            ComboBox box = editor as ComboBox;
            if (box == null) { base.ShowValue(editor, value); return; }
            int index = value == null ? -1 : box.Items.IndexOf(value);
            if (index < 0 && value != null)
            {
                for (int i = 0; i < box.Items.Count; i++)
                    if (Convert.ToString(box.Items[i]) == value.ToString()) index = i;
            }
            if (index >= 0) { if (box.SelectedIndex != index) box.SelectedIndex = index; }
            else if (box.DropDownStyle == ComboBoxStyle.DropDown) box.Text = value == null ? "" : value.ToString();
        }
    }
}
