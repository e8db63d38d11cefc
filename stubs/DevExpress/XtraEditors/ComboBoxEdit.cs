// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.ComboBoxEdit): a WinForms combo box showing the items of its Properties (a drop-down list when the text editor is disabled); EditValue is the selected item or the typed text.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

        public ComboBoxEdit()
        {
            properties.Items.CollectionChanged += (s, e) =>
            {
                DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                BeginUpdate();
                Items.Clear();
                foreach (object o in properties.Items) Items.Add(o);
                EndUpdate();
            };
        }

        public RepositoryItemComboBox Properties { get { return properties; } }

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : Text; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); if (SelectedIndex < 0 && value != null) Text = value.ToString(); }
        }
    }
}
