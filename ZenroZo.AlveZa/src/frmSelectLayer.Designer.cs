namespace ZenroZo.AlveZa
{
    partial class frmSelectLayer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectLayer));
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Quit = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "选择统计的图层：";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(80, 330);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(87, 27);
            this.simpleButton1.TabIndex = 17;
            this.simpleButton1.Text = "统计(T)";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton_Quit
            // 
            this.simpleButton_Quit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Quit.Location = new System.Drawing.Point(175, 330);
            this.simpleButton_Quit.Name = "simpleButton_Quit";
            this.simpleButton_Quit.Size = new System.Drawing.Size(87, 27);
            this.simpleButton_Quit.TabIndex = 18;
            this.simpleButton_Quit.Text = "退出(Q)";
            this.simpleButton_Quit.Click += new System.EventHandler(this.simpleButton_Quit_Click);
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.Location = new System.Drawing.Point(14, 30);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.Size = new System.Drawing.Size(259, 293);
            this.checkedListBoxControl1.TabIndex = 19;
            // 
            // frmSelectLayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButton_Quit;
            this.ClientSize = new System.Drawing.Size(289, 371);
            this.Controls.Add(this.checkedListBoxControl1);
            this.Controls.Add(this.simpleButton_Quit);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectLayer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图层选择";
            this.Load += new System.EventHandler(this.frmSelectLayer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Quit;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
    }
}
