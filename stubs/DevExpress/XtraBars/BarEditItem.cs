// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarEditItem): an item that shows an editor (the Edit repository item: text box, combo box, check box...) in a bar and keeps its EditValue.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;

        public DevExpress.Utils.HorzAlignment CaptionAlignment { get; set; }

        public RepositoryItem Edit { get { return edit; } set { edit = value; OnChanged(); } }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                OnChanged();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;
        public event ItemClickEventHandler ShownEditor;
        public event ItemClickEventHandler HiddenEditor;

        internal void RaiseShownEditor()
        {
            ShownEditor?.Invoke(this, new ItemClickEventArgs(this, null));
        }

        internal void RaiseHiddenEditor()
        {
            HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, null));
        }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            RepositoryItem repository = edit ?? new RepositoryItemTextEdit();
            Control editor = repository.CreateBarEditor(this);
            ToolStripControlHost host = new ToolStripControlHost(editor);
            if (Width > 0) editor.Width = Width;
            return host;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            // Caption goes only into the tooltip here and CaptionAlignment is never read, while in
            // DevExpress the caption can be painted beside the editor.
            view.ToolTipText = string.IsNullOrEmpty(Hint) ? Caption : Hint;
            view.Enabled = Enabled;
            view.Visible = IsShown;
            view.Name = Name;
            ToolStripControlHost host = view as ToolStripControlHost;
            if (host != null && edit != null) edit.ShowValue(host.Control, editValue);
        }
    }
}
