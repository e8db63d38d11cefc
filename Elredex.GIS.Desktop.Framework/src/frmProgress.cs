/*
 * A fixed-size, screen-centred dialog without a taskbar button whose only content is one label
 * filling the client area; the Messge property reads and writes that label's text, so callers
 * change the shown message by setting it.
 */
using System.Windows.Forms;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>The progress window of StepProgressorClass: shows the current message.</summary>
    public class frmProgress : Form
    {
        private readonly Label m_lblMessage = new Label();

        public frmProgress()
        {
            this.Text = "进度";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(360, 60);
            m_lblMessage.Dock = DockStyle.Fill;
            m_lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(m_lblMessage);
        }

        public string Messge
        {
            get { return m_lblMessage.Text; }
            set { m_lblMessage.Text = value; }
        }
    }
}
