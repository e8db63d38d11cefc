/*
 * Shows a small fixed, always-on-top progress window centred on screen, with a message label above
 * a progress bar. Callers show it modeless, call SetLength to set the range, then StepIt or
 * SetPosition as work proceeds, and Exit or Hide when done. StepIt pumps the message queue so the
 * window repaints while long work runs on the UI thread.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComDll.Legend.UI
{
    /// <summary>
    /// 进度条窗体
    /// </summary>
    public class frmProgressBar : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Label txtMessage;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1; 
       
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmProgressBar()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer,
            // while the base class cleanup runs in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            this.txtMessage.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.txtMessage.Location = new System.Drawing.Point(8, 9);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(516, 15);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "正在处理，请稍候...";
            this.progressBarControl1.Location = new System.Drawing.Point(10, 27);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(514, 18);
            this.progressBarControl1.TabIndex = 2;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(536, 56);
            this.Controls.Add(progressBarControl1);
            this.Controls.Add(this.txtMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgressBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进度";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// For example, SetLength(5) gives a range of 0..5 with a step of 1, so five StepIt calls
        /// fill the bar.
        /// </summary>
        public void SetLength(int iLen)
        {
            progressBarControl1.Properties.Minimum = 0;
            progressBarControl1.Properties.Maximum = iLen;
            progressBarControl1.Properties.Step = 1;
            // Resetting to 0 restarts the bar, so call SetPosition afterwards to resume at a later
            // point.
            progressBarControl1.Position = 0;
        }

        /// <summary>
        /// Each call advances the bar by one step and runs DoEvents. Input is pumped as well, so
        /// the user can interact with other windows while this runs.
        /// </summary>
        public void StepIt(string strText)
        {
            txtMessage.Text = strText;
            progressBarControl1.PerformStep();
            System.Windows.Forms.Application.DoEvents();
        }

        public void StepIt()
        {
            // Advances the bar without changing the message label.
            progressBarControl1.PerformStep();
            System.Windows.Forms.Application.DoEvents();
        }

        public void SetTitle(string strTitle)
        {
            // Changes only the label text, not the window caption or the bar.
            txtMessage.Text = strTitle;
        }

        /// <summary>
        /// The position must lie within Minimum..Maximum as set by SetLength.
        /// </summary>
        public void SetPosition(int iPos)
        {
            // Unlike StepIt this pumps no messages, so the new position shows at the next repaint.
            progressBarControl1.Position = iPos;
        }

        public void Exit()
        {
            // Closing a form shown modeless also disposes it, so the instance cannot be shown
            // again.
            this.Close();
        }       
      
    }
}
