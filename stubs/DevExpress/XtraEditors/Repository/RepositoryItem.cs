// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository.RepositoryItem): the settings of an editor kind, from which bar items and grid cells make their editors.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly DevExpress.XtraEditors.Controls.EditorButtonCollection buttons = new DevExpress.XtraEditors.Controls.EditorButtonCollection();

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
        public string NullText { get; set; } = "";
        public string AccessibleDescription { get; set; }
        public DevExpress.XtraEditors.Controls.EditorButtonCollection Buttons { get { return buttons; } }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public event EventHandler EditValueChanged;

        protected internal void RaiseEditValueChanged(object sender)
        {
            EditValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>A WinForms editor for a bar edit item; what the user enters becomes the item's EditValue.</summary>
        internal virtual Control CreateBarEditor(BarEditItem item)
        {
            TextBox box = new TextBox();
            box.ReadOnly = ReadOnly;
            box.Leave += (s, e) => { item.EditValue = box.Text; RaiseEditValueChanged(item); };
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { item.EditValue = box.Text; RaiseEditValueChanged(item); } };
            return box;
        }

        /// <summary>Shows value in an editor made by CreateBarEditor.</summary>
        internal virtual void ShowValue(Control editor, object value)
        {
            string text = value == null ? "" : value.ToString();
            if (editor.Text != text) editor.Text = text;
        }
    }
}
