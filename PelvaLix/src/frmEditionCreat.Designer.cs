using DevExpress.XtraEditors;
using System.Windows.Forms;
namespace PelvaLix
{
    partial class frmEditionCreat
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox_Memo;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        private SimpleButton Button_Clear;
        private SimpleButton Button_Complete;
        private LabelControl labelControl3;
        private TextEdit textBox_ProName;
        private LabelControl labelControl1;
        private LabelControl labelControl2;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditionCreat));
            this.Button_OK = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Mod = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Del = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Add = new DevExpress.XtraEditors.SimpleButton();
            this.textBox_Memo = new System.Windows.Forms.TextBox();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.Button_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.Button_Complete = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textBox_ProName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ProName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Button_OK
            // 
            this.Button_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_OK.Location = new System.Drawing.Point(321, 197);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(87, 27);
            this.Button_OK.TabIndex = 19;
            this.Button_OK.Text = "退出(&Q)";
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Button_Mod
            // 
            this.Button_Mod.Location = new System.Drawing.Point(321, 100);
            this.Button_Mod.Name = "Button_Mod";
            this.Button_Mod.Size = new System.Drawing.Size(87, 27);
            this.Button_Mod.TabIndex = 18;
            this.Button_Mod.Text = "修改(&M)";
            this.Button_Mod.Click += new System.EventHandler(this.Button_Mod_Click);
            // 
            // Button_Del
            // 
            this.Button_Del.Location = new System.Drawing.Point(321, 133);
            this.Button_Del.Name = "Button_Del";
            this.Button_Del.Size = new System.Drawing.Size(87, 27);
            this.Button_Del.TabIndex = 14;
            this.Button_Del.Text = "删除(&D)";
            this.Button_Del.Click += new System.EventHandler(this.Button_Del_Click);
            // 
            // Button_Add
            // 
            this.Button_Add.Location = new System.Drawing.Point(321, 68);
            this.Button_Add.Name = "Button_Add";
            this.Button_Add.Size = new System.Drawing.Size(87, 27);
            this.Button_Add.TabIndex = 13;
            this.Button_Add.Text = "新增(&A)";
            this.Button_Add.Click += new System.EventHandler(this.Button_Add_Click);
            // 
            // textBox_Memo
            // 
            this.textBox_Memo.BackColor = System.Drawing.Color.White;
            this.textBox_Memo.Location = new System.Drawing.Point(155, 85);
            this.textBox_Memo.Multiline = true;
            this.textBox_Memo.Name = "textBox_Memo";
            this.textBox_Memo.Size = new System.Drawing.Size(150, 142);
            this.textBox_Memo.TabIndex = 12;
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Location = new System.Drawing.Point(9, 29);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(140, 198);
            this.listBoxControl1.TabIndex = 10;
            this.listBoxControl1.SelectedIndexChanged += new System.EventHandler(this.listBoxControl1_SelectedIndexChanged);
            // 
            // Button_Clear
            // 
            this.Button_Clear.Location = new System.Drawing.Point(321, 34);
            this.Button_Clear.Name = "Button_Clear";
            this.Button_Clear.Size = new System.Drawing.Size(87, 27);
            this.Button_Clear.TabIndex = 20;
            this.Button_Clear.Text = "清空(&C)";
            this.Button_Clear.Click += new System.EventHandler(this.Button_Clear_Click);
            // 
            // Button_Complete
            // 
            this.Button_Complete.Location = new System.Drawing.Point(321, 166);
            this.Button_Complete.Name = "Button_Complete";
            this.Button_Complete.Size = new System.Drawing.Size(87, 27);
            this.Button_Complete.TabIndex = 21;
            this.Button_Complete.Text = "版本结束(&O)";
            this.Button_Complete.Click += new System.EventHandler(this.Button_Complete_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(155, 65);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 24;
            this.labelControl3.Text = "备注";
            // 
            // textBox_ProName
            // 
            this.textBox_ProName.Location = new System.Drawing.Point(155, 31);
            this.textBox_ProName.Name = "textBox_ProName";
            this.textBox_ProName.Size = new System.Drawing.Size(150, 21);
            this.textBox_ProName.TabIndex = 25;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "选择";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(156, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 23;
            this.labelControl2.Text = "版本名";
            // 
            // frmEditionCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_OK;
            this.ClientSize = new System.Drawing.Size(420, 236);
            this.Controls.Add(this.textBox_ProName);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.Button_Complete);
            this.Controls.Add(this.Button_Clear);
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.Button_Mod);
            this.Controls.Add(this.Button_Del);
            this.Controls.Add(this.Button_Add);
            this.Controls.Add(this.textBox_Memo);
            this.Controls.Add(this.listBoxControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEditionCreat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "版本设置";
            this.Load += new System.EventHandler(this.frmProjectCreat_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ProName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private SimpleButton Button_OK;
        private SimpleButton Button_Mod;
        private SimpleButton Button_Del;
        private SimpleButton Button_Add;
        #endregion
    }
}
