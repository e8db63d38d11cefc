/*
 * Shows an always-on-top dialog with a message label and a progress bar that a caller drives step
 * by step. SetLength sets the range, and each StepIt then advances the bar by one and lets pending
 * window messages run so the form repaints during the caller's loop.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PipeAnalyseTools
{
	public class frmProgressBar : XtraForm
	{
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private System.Windows.Forms.Label txtMessage;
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
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.txtMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(8, 24);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(516, 24);
            this.progressBarControl1.TabIndex = 0;
            // 
            // txtMessage
            // 
            this.txtMessage.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.txtMessage.Location = new System.Drawing.Point(8, 8);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(360, 16);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "正在处理，请稍候...";
            // 
            // frmProgressBar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(536, 56);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.progressBarControl1);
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
		/// Example: SetLength(5) followed by five StepIt calls fills the bar.
		/// </summary>
		public void SetLength(int iLen)
		{
			progressBarControl1.Properties.Minimum = 0;
			progressBarControl1.Properties.Maximum = iLen;
			progressBarControl1.Properties.Step = 1;
			progressBarControl1.Position=0;
		}

		public void StepIt(string strText)
		{
			txtMessage.Text = strText;
			this.progressBarControl1.PerformStep();

			// DoEvents also runs other queued input, so clicks elsewhere can be handled in the
			// middle of the caller's loop.
			Application.DoEvents();
		}
		public void StepIt()
		{
			progressBarControl1.PerformStep();

			Application.DoEvents();
		}

		/// <summary>
		/// Changes the message label, not the window caption.
		/// </summary>
		public void SetTitle(string strTitle)
		{
			this.txtMessage.Text= strTitle;
		}
		public void SetPosition(int iPos)
		{
			this.progressBarControl1.Position= iPos;

		}
		public void Exit()
		{
			this.Close();
		}
	}
}
