// Stand-in for DevExpress WinForms (DevExpress.XtraBars.BarButtonItem): a push button item; with ButtonStyle Check it shows Down as pressed.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        private bool down;
        private BarButtonStyle buttonStyle = BarButtonStyle.Default;

        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public BarButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; OnChanged(); } }
        public bool Down { get { return down; } set { down = value; OnChanged(); } }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public PopupMenu DropDownControl { get; set; }

        protected override void OnClick(BarItemLink link)
        {
            if (buttonStyle == BarButtonStyle.Check || buttonStyle == BarButtonStyle.CheckDropDown)
            {
                // This changes only this button. Other buttons with the same GroupIndex are not
                // released here, as DevExpress does for a check group, and a pressed grouped
                // button stays down unless AllowAllUp is set.
                if (!down || AllowAllUp || GroupIndex == 0) Down = !down;
            }
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            bool pressed = down && (buttonStyle == BarButtonStyle.Check || buttonStyle == BarButtonStyle.CheckDropDown);
            if (view is ToolStripButton) ((ToolStripButton)view).Checked = pressed;
            if (view is ToolStripMenuItem) ((ToolStripMenuItem)view).Checked = pressed;
        }
    }
}
