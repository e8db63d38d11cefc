/*
 * Modal dialog that asks for a buffer distance with a spin editor and returns it through
 * BufferSize. Clicking OK reads the spinner and, if the value is zero or less, shows a warning and
 * leaves the form open. Otherwise it ends the dialog with DialogResult.OK. The cancel button ends
 * it with DialogResult.Cancel through its designer setting, so BufferSize is known to be positive
 * only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenroZo.RalveDex
{
	/// <summary>
	/// Summary description for FormBufferSize.
	/// </summary>
	public class FormBufferSize : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SpinEdit spinEdit1;
		private DevExpress.XtraEditors.SimpleButton btnok;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays 0 until OK is first clicked. After that it holds the last value read from the
		/// spinner, including rejected ones.
		/// </summary>
		private double pBufferDis=0;

		public FormBufferSize()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.spinEdit1.EditValue="100";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			this.btnok = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "输入缓冲距离：";
			// 
			// spinEdit1
			// 
			this.spinEdit1.EditValue = new decimal(new int[] {
																 100,
																 0,
																 0,
																 0});
			this.spinEdit1.Location = new System.Drawing.Point(104, 11);
			this.spinEdit1.Name = "spinEdit1";
			this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEdit1.Size = new System.Drawing.Size(152, 21);
			this.spinEdit1.TabIndex = 1;
			// 
			// btnok
			// 
			this.btnok.Location = new System.Drawing.Point(176, 48);
			this.btnok.Name = "btnok";
			this.btnok.Size = new System.Drawing.Size(40, 23);
			this.btnok.TabIndex = 2;
			this.btnok.Text = "确定";
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton1.Location = new System.Drawing.Point(216, 48);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(40, 23);
			this.simpleButton1.TabIndex = 3;
			this.simpleButton1.Text = "取消";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(262, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "米";
			// 
			// FormBufferSize
			// 
			this.AcceptButton = this.btnok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(282, 80);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.btnok);
			this.Controls.Add(this.spinEdit1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBufferSize";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "缓冲设置";
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnok_Click(object sender, System.EventArgs e)
		{
			// Example: a spinner value of 2.5 becomes 2.5 and closes the dialog; 0 or -5 are
			// stored but trigger the warning.
			this.pBufferDis=System.Convert.ToDouble(this.spinEdit1.Value);
			if(this.pBufferDis<=0)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("请输入一个大于 0 的数字！","系统提示",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			else
			{
				// Setting DialogResult ends a ShowDialog call with OK, and Close also closes the
				// form when it was shown modelessly.
				this.DialogResult=System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}
		/// <summary>
		/// 返回缓冲输入的缓冲大小
		/// </summary>
		public double BufferSize
		{
			get
			{
				return this.pBufferDis;
			}
		}
	}
}
