// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarCheckItem): an item that toggles Checked on each click.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public BarCheckItem()
        {
        }

        public BarCheckItem(BarManager manager, bool check)
        {
            isChecked = check;
            if (manager != null) manager.Items.Add(this);
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public int GroupIndex { get; set; }

        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick(BarItemLink link)
        {
            // Every click flips Checked and GroupIndex is never read, while DevExpress makes check
            // items that share a GroupIndex behave as a radio group.
            Checked = !isChecked;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            if (view is ToolStripButton) ((ToolStripButton)view).Checked = isChecked;
            if (view is ToolStripMenuItem) ((ToolStripMenuItem)view).Checked = isChecked;
        }
    }
}
