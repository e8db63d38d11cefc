// Stand-in for DevExpress WinForms (DevExpress.Utils.WaitDialogForm): a small modeless window that shows a wait message (Caption) until closed.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class WaitDialogForm : Form
    {
        private readonly Label label = new Label();

        public WaitDialogForm() : this("Loading...")
        {
        }

        public WaitDialogForm(string caption) : this(caption, "")
        {
        }

        public WaitDialogForm(string caption, string title)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ControlBox = false;
            Size = new Size(320, 80);
            base.Text = title;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = caption;
            Controls.Add(label);
            Show();
            Refresh();
        }

        /// <summary>The wait message.</summary>
        public string Caption
        {
            get { return label.Text; }
            set { label.Text = value; label.Refresh(); }
        }

    }
}
