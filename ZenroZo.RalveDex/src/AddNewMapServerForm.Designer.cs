namespace ZenroZo.RalveDex
{
    partial class AddNewMapServerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewMapServerForm));
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.richTextBox_Http = new System.Windows.Forms.RichTextBox();
            this.textEdit_ServerName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ServerAliasName = new DevExpress.XtraEditors.TextEdit();
            this.bt_LoadMapServer = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ServerAliasName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelControl5.Location = new System.Drawing.Point(63, -17);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "服务别名:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelControl4.Location = new System.Drawing.Point(30, 75);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(64, 14);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "地图服务名:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelControl3.Location = new System.Drawing.Point(30, 127);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(100, 14);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "服务地址(http://):";
            // 
            // richTextBox_Http
            // 
            this.richTextBox_Http.Location = new System.Drawing.Point(30, 150);
            this.richTextBox_Http.Name = "richTextBox_Http";
            this.richTextBox_Http.Size = new System.Drawing.Size(270, 100);
            this.richTextBox_Http.TabIndex = 15;
            this.richTextBox_Http.Text = "";
            this.richTextBox_Http.TextChanged += new System.EventHandler(this.richTextBox_Http_TextChanged);
            // 
            // textEdit_ServerName
            // 
            this.textEdit_ServerName.Location = new System.Drawing.Point(30, 96);
            this.textEdit_ServerName.Name = "textEdit_ServerName";
            this.textEdit_ServerName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textEdit_ServerName.Size = new System.Drawing.Size(271, 21);
            this.textEdit_ServerName.TabIndex = 14;
            this.textEdit_ServerName.EditValueChanged += new System.EventHandler(this.textEdit_ServerName_EditValueChanged);
            // 
            // textEdit_ServerAliasName
            // 
            this.textEdit_ServerAliasName.Location = new System.Drawing.Point(30, 43);
            this.textEdit_ServerAliasName.Name = "textEdit_ServerAliasName";
            this.textEdit_ServerAliasName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textEdit_ServerAliasName.Size = new System.Drawing.Size(271, 21);
            this.textEdit_ServerAliasName.TabIndex = 13;
            this.textEdit_ServerAliasName.EditValueChanged += new System.EventHandler(this.textEdit_ServerAliasName_EditValueChanged);
            // 
            // bt_LoadMapServer
            // 
            this.bt_LoadMapServer.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bt_LoadMapServer.Location = new System.Drawing.Point(343, 70);
            this.bt_LoadMapServer.Name = "bt_LoadMapServer";
            this.bt_LoadMapServer.Size = new System.Drawing.Size(140, 38);
            this.bt_LoadMapServer.TabIndex = 19;
            this.bt_LoadMapServer.Text = "测试地图服务(&Test)";
            this.bt_LoadMapServer.Click += new System.EventHandler(this.bt_LoadMapServer_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.simpleButton1.Location = new System.Drawing.Point(343, 171);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(140, 37);
            this.simpleButton1.TabIndex = 20;
            this.simpleButton1.Text = "添加地图服务(&Add)";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelControl1.Location = new System.Drawing.Point(30, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "服务别名:";
            // 
            // AddNewMapServerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 253);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.bt_LoadMapServer);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.richTextBox_Http);
            this.Controls.Add(this.textEdit_ServerName);
            this.Controls.Add(this.textEdit_ServerAliasName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewMapServerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新添加地图服务";
            this.Load += new System.EventHandler(this.AddNewMapServerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ServerAliasName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.RichTextBox richTextBox_Http;
        private DevExpress.XtraEditors.TextEdit textEdit_ServerName;
        private DevExpress.XtraEditors.TextEdit textEdit_ServerAliasName;
        private DevExpress.XtraEditors.SimpleButton bt_LoadMapServer;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
