// Stand-in for DevExpress WinForms (DevExpress.XtraBars.Docking.DockPanel): a captioned panel docked on a side of its manager's form (or floating in a tool window, or as a tab of another panel); Show, Hide and Close do so.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private DockingStyle dock = DockingStyle.Left;
        private TabControl tabs;
        private Form floatForm;

        public DockPanel()
        {
            Padding = new Padding(0, CaptionHeight, 0, 0);
            Size = new Size(200, 200);
            ID = Guid.NewGuid();
            base.Dock = DockStyle.Left;
        }

        public Guid ID { get; set; }
        public DockManager DockManager { get; internal set; }
        public Size OriginalSize { get; set; }
        public Size FloatSize { get; set; } = new Size(250, 300);
        public Point FloatLocation { get; set; }
        public int Index { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();

        /// <summary>The first ControlContainer child: where the panel's content goes.</summary>
        public ControlContainer ControlContainer
        {
            get
            {
                foreach (Control c in Controls) if (c is ControlContainer) return (ControlContainer)c;
                return null;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
                if (floatForm != null) floatForm.Text = value;
                TabPage page = Parent as TabPage;
                if (page != null) page.Text = value;
            }
        }

        /// <summary>The side the panel docks on.</summary>
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                // Setting a side after Float only changes base.Dock. The panel stays inside its
                // tool window here, whereas DevExpress docks it back onto the form.
                switch (value)
                {
                    case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                    case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                    case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                    case DockingStyle.Float: base.Dock = DockStyle.Fill; Float(); break;
                }
            }
        }

        public DockVisibility Visibility
        {
            get { return Visible ? DockVisibility.Visible : DockVisibility.Hidden; }
            // Any value but Hidden just shows the panel, so AutoHide gets no auto-hide behavior in
            // this stub. In DevExpress, AutoHide collapses the panel to a tab on the form's edge.
            set { if (value == DockVisibility.Hidden) Hide(); else Show(); }
        }

        /// <summary>Shows the panel (and selects its tab when it is a tab of another panel).</summary>
        public new void Show()
        {
            Visible = true;
            TabPage page = Parent as TabPage;
            if (page != null && page.Parent is TabControl) ((TabControl)page.Parent).SelectedTab = page;
            if (floatForm != null) floatForm.Show();
        }

        public new void Hide()
        {
            Visible = false;
            if (floatForm != null) floatForm.Hide();
        }

        /// <summary>Takes the panel off its form and out of its manager.</summary>
        public void Close()
        {
            TabPage page = Parent as TabPage;
            if (Parent != null) Parent.Controls.Remove(this);
            if (page != null && page.Parent is TabControl) ((TabControl)page.Parent).TabPages.Remove(page);
            if (floatForm != null) { floatForm.Controls.Remove(this); floatForm.Close(); floatForm = null; }
            if (DockManager != null) DockManager.RemovePanel(this);
        }

        /// <summary>Puts this panel as a tab into panel; returns panel.</summary>
        public DockPanel DockAsTab(DockPanel panel)
        {
            // This returns the target panel itself, which now holds its old content on the first
            // tab. DevExpress instead creates a separate tab container panel and returns that.
            panel.AddTab(this);
            return panel;
        }

        private void AddTab(DockPanel other)
        {
            if (tabs == null)
            {
                tabs = new TabControl();
                tabs.Dock = DockStyle.Fill;
                TabPage own = new TabPage(Text);
                Control[] children = new Control[Controls.Count];
                Controls.CopyTo(children, 0);
                foreach (Control c in children) own.Controls.Add(c);
                tabs.TabPages.Add(own);
                Controls.Add(tabs);
            }
            if (other.Parent != null) other.Parent.Controls.Remove(other);
            TabPage page = new TabPage(other.Text);
            other.dock = dock;
            other.Padding = new Padding(0);
            other.Visible = true;
            ((Control)other).Dock = DockStyle.Fill;
            page.Controls.Add(other);
            tabs.TabPages.Add(page);
            tabs.SelectedTab = page;
        }

        private void Float()
        {
            if (floatForm != null) return;
            if (Parent != null) Parent.Controls.Remove(this);
            floatForm = new Form();
            floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            floatForm.ShowInTaskbar = false;
            floatForm.Text = Text;
            floatForm.Size = FloatSize;
            floatForm.StartPosition = FormStartPosition.Manual;
            floatForm.Location = FloatLocation;
            floatForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
            floatForm.Controls.Add(this);
            if (DockManager != null && DockManager.Form is Form) floatForm.Owner = (Form)DockManager.Form;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Padding.Top < CaptionHeight) return;
            // Only the caption text is painted, with no close or auto-hide buttons, unlike a
            // DevExpress panel caption.
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 4, CaptionHeight), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
        }
    }
}
