/*
 * Progress window for a value-reading pass. The caller writes the current record and value into
 * the two public red labels, and the Cancel button sets the public stopReading flag and closes the
 * window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;

namespace ZenroZo.AlveZa
{
	/// <summary>
	/// Summary description for FormReadValues.
	/// </summary>
    public class FormReadUnValues : DevExpress.XtraEditors.XtraForm //读取进度窗体 
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label CurrentRecord;
		public System.Windows.Forms.Label CurrentValue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DevExpress.XtraEditors.SimpleButton simpleButton1;

		/// <summary>
		/// Becomes true only through the Cancel button and is never reset here, so each reading
		/// pass needs a fresh form.
		/// </summary>
		public bool stopReading=false;

		public FormReadUnValues()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CurrentRecord = new System.Windows.Forms.Label();
            this.CurrentValue = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前记录:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "当前值:";
            // 
            // CurrentRecord
            // 
            this.CurrentRecord.ForeColor = System.Drawing.Color.Red;
            this.CurrentRecord.Location = new System.Drawing.Point(96, 17);
            this.CurrentRecord.Name = "CurrentRecord";
            this.CurrentRecord.Size = new System.Drawing.Size(128, 18);
            this.CurrentRecord.TabIndex = 2;
            // 
            // CurrentValue
            // 
            this.CurrentValue.ForeColor = System.Drawing.Color.Red;
            this.CurrentValue.Location = new System.Drawing.Point(96, 43);
            this.CurrentValue.Name = "CurrentValue";
            this.CurrentValue.Size = new System.Drawing.Size(128, 18);
            this.CurrentValue.TabIndex = 3;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(88, 69);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 24);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "取消";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // FormReadUnValues
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(253, 97);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.CurrentValue);
            this.Controls.Add(this.CurrentRecord);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReadUnValues";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "读取进度";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            // The flag is set before closing so the caller can still read it after the window is
            // gone.
            this.stopReading = true;
            this.Close();
        }

    }
}
