/*
 * A borderless, centred splash form with a status label and a progress bar docked at the bottom,
 * which start-up code updates while the program loads. Setting StatusInfo stores the text and
 * pushes it to the label, switching to the UI thread when called from another thread. strLab only
 * stores the text without refreshing the label. ProStart advances the bar one step per count until
 * it reaches its maximum, and ProEnd fills the bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace Elredex.Pipe.BaseBusiness
{
    public class frmSplash : DevExpress.XtraEditors.XtraForm
    {
        public string strSysName = "";
        private Container components = null;
        private string _StatusInfo = "";
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.ProgressBar uiProgressBar1;
        private LabelControl lblMsg;

        public frmSplash(string strSys)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labStatus = new System.Windows.Forms.Label();
            this.uiProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new LabelControl();
            this.SuspendLayout();
            // 
            // labStatus
            // 
            this.labStatus.Location = new System.Drawing.Point(50, 50);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(100, 23);
            this.labStatus.TabIndex = 0;
            // 
            // uiProgressBar1
            // 
            this.uiProgressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uiProgressBar1.Location = new System.Drawing.Point(0, 284);
            this.uiProgressBar1.Name = "uiProgressBar1";
            this.uiProgressBar1.Size = new System.Drawing.Size(546, 26);
            this.uiProgressBar1.TabIndex = 14;

            this.lblMsg.Appearance.BackColor = Color.Transparent;
            this.lblMsg.Appearance.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblMsg.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblMsg.Location = new System.Drawing.Point(12, 264);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(245, 14);
            this.lblMsg.TabIndex = 16;
            this.lblMsg.Text = "系统正在启动...";
            // 
            // frmSplash
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(546, 310);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.uiProgressBar1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmSplash_Load);
            this.ResumeLayout(false);

        }

        public delegate void ProStepUp(int step);
        public delegate void ShowLabel(string msg);

        public string StatusInfo
        {
            // The setter refreshes the label right away through ChangeStatusText, unlike strLab.
            set { _StatusInfo = value; ChangeStatusText(); }
            get { return _StatusInfo; }
        }

        public void ChangeStatusText()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke runs this method again on the UI thread, where InvokeRequired is
                    // false, so the second pass sets the label.
                    this.Invoke(new MethodInvoker(ChangeStatusText));
                }
                else
                {
                    this.lblMsg.Text = _StatusInfo;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box instead of reaching the caller.
                XtraMessageBox.Show(ex.ToString());
            }
        }

        public void strLab(string strLbl)
        {
            _StatusInfo = strLbl;
        }

        public void ProStart(int ForTimes)
        {
            // With the default Maximum of 100, Value 98 and ForTimes 5 give 99, then 100, and the
            // remaining passes change nothing.
            for (int i = 0; i < ForTimes; i++)
            {
                if (this.uiProgressBar1.Value < this.uiProgressBar1.Maximum)
                    this.uiProgressBar1.Value += 1;
            }
        }

        public void ProEnd(int ForTimes)
        {
            // Jumps straight to Maximum whatever the current value is.
            if (this.uiProgressBar1.Value < this.uiProgressBar1.Maximum)
                this.uiProgressBar1.Value = this.uiProgressBar1.Maximum;
        }

        private void frmSplash_Load(object sender, EventArgs e)
        {
            // Reads the systemType entry from the application configuration when the form loads.
            string sysType = System.Configuration.ConfigurationManager.AppSettings["systemType"].ToString();
        }
    }
}
