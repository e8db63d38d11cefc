namespace ZenroZo.Utility
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Small "please wait" window that a caller shows (with the main form as Owner) before a long
    /// task and closes after it.
    /// </summary>
    public class FormWait : XtraForm
    {
        private LabelControl lblWait;

        public FormWait()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblWait = new LabelControl();
            base.SuspendLayout();
            this.lblWait.Location = new Point(20, 22);
            this.lblWait.Name = "lblWait";
            this.lblWait.Text = "正在处理,请稍候...";
            base.ClientSize = new Size(260, 64);
            base.Controls.Add(this.lblWait);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.ControlBox = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Name = "FormWait";
            this.Text = "提示";
            base.Shown += new EventHandler(this.FormWait_Shown);
            base.ResumeLayout(false);
        }

        private void FormWait_Shown(object sender, EventArgs e)
        {
            // The caller goes straight on with its work on this thread, so paint the window now.
            this.Refresh();
        }
    }
}
